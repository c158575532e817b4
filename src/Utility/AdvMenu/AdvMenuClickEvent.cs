/*
 * Declares the handler signature for click events in the AdvMenu namespace.
 */
namespace Utility.AdvMenu
{
    public delegate void AdvMenuClickEvent(object sender, System.EventArgs e);
}
