/*
 * Declares an empty WPF Application subclass that adds no members.
 */
using System.Windows;

namespace MaxView
{
    public class App1 : Application
    {

    }
}
