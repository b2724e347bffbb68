namespace MG400.子界面
{
    // Program.cs imports its static members; it uses none.
    public static class HWInterface { }
}
