// Written for this build: the client library uses this assembly's Registry32 (one copy of the class).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Pegasus.OperaClientDLL")]
