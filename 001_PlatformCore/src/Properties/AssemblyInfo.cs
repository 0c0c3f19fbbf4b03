using System.Runtime.CompilerServices;

// The tests reach the internal validators (Mod97Validator).
[assembly: InternalsVisibleTo("Platform.Core.Tests")]
