// The AppLayer builds the domain contracts the server side fills (internal constructors, ServerSetGestion).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SynoVex.Welnolia.Refonte.AppLayer")]
