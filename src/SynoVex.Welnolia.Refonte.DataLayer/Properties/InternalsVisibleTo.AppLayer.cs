// The AppLayer calls the data services' internal readers (list data, labels, attached addresses and links).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SynoVex.Welnolia.Refonte.AppLayer")]
