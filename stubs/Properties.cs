// Lets the tests, and only them, give the ad stand-in an ad.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
