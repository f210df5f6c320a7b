// Namespace CyriNix: its only class (Kbm/KbmMemTableBridatoEnr.cs) is left out of the build, but
// files of 001 and 003 name the namespace in a using line.
namespace CyriNix
{
}
