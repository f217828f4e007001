namespace Pegasus.Opera3SE.Commands.Activation
{
    /// <summary>
    /// Name of a key into the dictionary of descriptive activation information - returned from ICoreActivation.GetDescriptives()
    /// </summary>
    public struct Descriptives
    {
        /// <summary>
        /// Perpetual licence number of the Opera system
        /// </summary>
        public const string LicenceNumber = "LicenceNumber";

        /// <summary>
        /// Legal name of owner - first line of the two line name of Owner
        /// </summary>
        public const string Owner = "Owner";

        /// <summary>
        /// Line 1 of the address of Owner
        /// </summary>
        public const string OwnerAddr1 = "Addr1";

        /// <summary>
        /// Line 2 of the address of Owner
        /// </summary>
        public const string OwnerAddr2 = "Addr2";

        /// <summary>
        /// Line 3 of the address of Owner
        /// </summary>
        public const string OwnerAddr3 = "Addr3";

        /// <summary>
        ///Line 4 of the address of Owner
        /// </summary>
        public const string OwnerAddr4 = "Addr4";

        /// <summary>
        /// Line 5 of the address of Owner
        /// </summary>
        public const string OwnerAddr5 = "Addr5";

        /// <summary>
        /// Post code/zip code/eircode of the address of Owner
        /// </summary>
        public const string OwnerPostcode = "Postcode";

        /// <summary>
        /// Key for the service version entry in the descriptive dictionary. Unlike the owner
        /// address keys, which drop the Owner prefix (OwnerAddr1 is stored under "Addr1"), its
        /// stored key is the same as the constant name.
        /// </summary>
        public const string Version = "Version";
    }
}
