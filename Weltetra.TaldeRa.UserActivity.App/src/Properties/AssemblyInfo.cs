using System.Runtime.CompilerServices;

// The tests drive the internal activity cache, service clients and recommendation loop.
[assembly: InternalsVisibleTo("Backend.Tests")]
