// Lets tests/SAM.Tests reach the data repository (an internal class).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SAM.Tests")]
