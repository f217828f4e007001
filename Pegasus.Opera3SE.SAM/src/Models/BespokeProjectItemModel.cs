namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// One row of the bespoke projects grid (from Bespoke.GetProjects), with whether it is prepared (next), applied (live) or deleted.
    /// </summary>
    public class BespokeProjectItemModel
    {
        public int Id { get; set; }
        public string ProjectCode { get; set; }
        public string AuthorName { get; set; }
        public string ProjectName { get; set; }
        public string Check { get; set; }
        public string Version { get; set; }
        public string Dependencies { get; set; }
        public string Contact { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public bool Applied { get; set; }
        public bool Prepared { get; set; }
        public bool Deleted { get; set; }
        public int Sequence { get; set; }
    }
}
