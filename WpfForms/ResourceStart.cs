/*
 * Declares ResourceStart as an empty public class with no members.
 */
using System.Windows;

namespace WpfForms
{
    public class ResourceStart
    {
    }
}
