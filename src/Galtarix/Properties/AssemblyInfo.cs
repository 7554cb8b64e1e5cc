using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Galtarix.Tests")]
