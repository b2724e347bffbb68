/*
 * Holds an empty DkScrollBarEx class with no members or behavior.
 */
namespace MouseText
{
    using System.Windows.Forms;

    public class DkScrollBarEx
    {
    }
}
