namespace Sylelor.ContentSharing.Common
{
/// <summary>
/// Error is -1, which makes Item zero, so a default ItemType reads as Item.
/// </summary>
public enum ItemType { Error=-1, Item,Directory, LinkSet}
}
