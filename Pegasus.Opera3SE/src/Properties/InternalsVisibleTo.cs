using System.Runtime.CompilerServices;

// The server's tests reach its internal managers (tests/Server.Tests).
[assembly: InternalsVisibleTo("Server.Tests")]
