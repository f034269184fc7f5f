/// <summary>
/// Chooses whether a broadcast is checked for having any listeners.
/// </summary>
public enum MessengerMode {
    /// <summary>
    /// Disable checks that ensure that whenever a message is broadcast its listeners receive it.
    /// </summary>
    DONT_REQUIRE_LISTENER,

    /// <summary>
    /// Enable checks that ensure that whenever a message is broadcast its listeners receive it.
    /// </summary>
    REQUIRE_LISTENER            
}
