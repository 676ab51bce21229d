namespace Sylelor.ContentSharing.Common
{
/// <summary>
/// Error is -1, which makes Item zero, so a default ItemType reads as Item.
/// </summary>
public enum ItemType { Error=-1, Item,Directory, LinkSet,
						// The names the PWS library uses: a requested path that is nothing shared,
						// a file, a folder, or the root of the shared links.
						Invalid = Error, File = Item, Folder = Directory, Root = LinkSet }
}
