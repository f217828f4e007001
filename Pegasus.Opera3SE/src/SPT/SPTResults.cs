namespace Pegasus.Opera3SE.SPT {
  using IMS.Messages;

  /// <summary>
  /// Result of a pass-through request
  /// </summary>
  public struct SPTResults {
    public string Outcome { get; set; }

    public int Result { get; set; }

    /// <summary>
    /// SPTResults is a struct, so changes made through a copy never reach the original.
    /// </summary>
    public MultiFileMessage Files { get; set; }
  }
} // Pegasus.Opera3SE.SPT
