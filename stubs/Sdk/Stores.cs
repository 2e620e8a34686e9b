// Stand-in for the "Stores" namespace of a store plugin: enumeracoes.cs imports it and uses nothing from it,
// so it only has to exist.
namespace Stores
{
	internal static class Placeholder { }
}
