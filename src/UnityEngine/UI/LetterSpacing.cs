/*
 * Spreads the letters of a UI Text apart by moving each character's four vertices sideways in
 * ModifyVertices. The spacing scales with font size, and each line is shifted according to its
 * alignment so that centered and right-aligned text stays anchored. Changing spacing marks the
 * graphic's vertices dirty so they are rebuilt.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/Letter Spacing", 14)]
    public class LetterSpacing : BaseVertexEffect
    {
        [SerializeField]
        private float m_spacing;

        protected LetterSpacing()
        {}

		public float spacing
		{
			get { return m_spacing; }
			set 
			{
				if (m_spacing == value)
					return;
				m_spacing = value;
				if (graphic != null)
					graphic.SetVerticesDirty();
			}
		}

        public override void ModifyVertices(List<UIVertex> verts)
        {
            if(!IsActive())
			{
                return;
			}

			var text = GetComponent<Text>();
			if(text == null)
			{
				return;
			}

			var lines = text.text.Split('\n');

			Vector3 position;
			// Spacing is in hundredths of the font size: spacing 10 at font size 20 gives 2 units
			// per letter.
			var letterSpacing = spacing * text.fontSize / 100f ;
			
			var alignmentFactor = 0f;
			var count = 0;
			
			switch(text.alignment) {
			case TextAnchor.UpperLeft:
			case TextAnchor.MiddleLeft:
			case TextAnchor.LowerLeft:
				alignmentFactor = 0.0f;
				break;
			case TextAnchor.UpperCenter:
			case TextAnchor.MiddleCenter:
			case TextAnchor.LowerCenter:
				alignmentFactor = 0.5f;
				break;
			case TextAnchor.UpperRight:
			case TextAnchor.MiddleRight:
			case TextAnchor.LowerRight:
				alignmentFactor = 1.0f;
				break;
			default:
				break;
			}
			
			for(int i = 0; i < lines.Length; i++) {

				var line = lines[i];
				// Pulls the line back by part of its added width: a centered line of 5 letters at
				// 2 units gives an xOffset of 4, so the letters move by -4, -2, 0, 2 and 4.
				var xOffset = ( ( line.Length - 1 ) * letterSpacing ) * alignmentFactor;
				
				for(int j = 0; j < line.Length; j++) {

					var i0 = (4 * count)+0;
					var i1 = (4 * count)+1;
					var i2 = (4 * count)+2;
					var i3 = (4 * count)+3;
					
					// Stops once there are fewer vertices than the characters counted so far.
					if(i3 > verts.Count - 1) {
						return;
					}

					var v0 = verts[i0];
					var v1 = verts[i1];
					var v2 = verts[i2];
					var v3 = verts[i3];

					position = Vector3.right * ( ( letterSpacing * j ) - xOffset );
					
					v0.position += position;
					v1.position += position;
					v2.position += position;
					v3.position += position;
					
					verts[i0] = v0;
					verts[i1] = v1;
					verts[i2] = v2;
					verts[i3] = v3;
					
					count++;
				}
				
				// Skips the four vertices of the newline character between lines.
				count++;
			}
        }
    }
}
