// Stand-in for the Boo.Lang library, which NuGet does not serve: Item.cs imports the namespace and
// uses nothing from it.
namespace Boo.Lang
{
}
