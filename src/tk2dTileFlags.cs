/*
 * Tile transform flags that sit in bits 24 to 26 so they can be combined, for example FlipX |
 * Rot90 is 16777216 + 67108864, which is 83886080.
 */
using System;

[Flags]
public enum tk2dTileFlags
{
	None    = 0,
	FlipX   = (1 << 24),
	FlipY   = (1 << 25),
	Rot90   = (1 << 26)
}
