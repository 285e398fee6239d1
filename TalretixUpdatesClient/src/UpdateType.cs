namespace Talretix.Updates.Client {
    /// <summary>
    /// Same members in the same order as UpdateWS.UpdateType, so the two convert by number.
    /// </summary>
    public enum UpdateType {
        Public,
        Private
    }
}
