// Lets the tests build the models whose constructors are internal (made through ModelFactory).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SynoVex.Welnolia.Refonte.Models.Tests")]
