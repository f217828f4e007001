namespace Pegasus.Opera3SE.InternalMessaging {
    /// <summary>
    ///   The standard reply texts (StandardMessageValues.resx), read by StandardMessages.Init.
    /// </summary>
    internal class StandardMessageValues {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal StandardMessageValues() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Pegasus.Opera3SE.InternalMessaging.StandardMessageValues", typeof(StandardMessageValues).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
