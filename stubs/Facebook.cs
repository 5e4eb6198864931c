// Stand-in for the Facebook SDK (Facebook.Unity): the scripts import it and call nothing in it.
namespace Facebook.Unity
{
}
