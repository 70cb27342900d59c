using System.Runtime.CompilerServices;

// The tests run the service's own (internal) classes as its start joins them.
[assembly: InternalsVisibleTo("Rensato.Tests")]
