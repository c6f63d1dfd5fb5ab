using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SynoVex.Welnolia.Refonte.ClientLayer.Tests")]
