// Stand-in for the maker's PegasusAuthenticity library, which cannot be had here. SAM (010)
// asks it whether a bespoke package comes from an authorised developer before uploading it
// (BespokeViewModel.Browse). The real check cannot be done without the maker's library, so this
// stand-in never passes a package: the check stays in force and every package is refused.
namespace PegasusAuthenticity
{
    public class Authenticity
    {
        /// <summary>
        /// Answers "Passed" only for a package that the authorised-developer check accepts;
        /// this stand-in accepts none and answers "Failed".
        /// </summary>
        public string Verify(string hashValue, string hashFolder, string checkFile)
        {
            return "Failed";
        }
    }
}
