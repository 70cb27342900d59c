using System.Runtime.CompilerServices;

// The tests run the client's internal parts (the Aero auto-scan parser) through their own code.
[assembly: InternalsVisibleTo("Rensato.Tests")]
