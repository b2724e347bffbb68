/*
 * Holds an empty ELVAVELColor class with no members or behavior.
 */
namespace MG400.NET4Control
{
    public class ELVAVELColor
    {
    }
}
