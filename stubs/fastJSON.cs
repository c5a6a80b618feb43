// Stand-in for the fastJSON library, which no registry serves: GiftDialogController names its
// namespace and calls nothing in it.
namespace fastJSON
{
}
