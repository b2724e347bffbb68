namespace MG400.NET4Control
{
    public class ELVAVELScrollEx
    {
        public ELVAVELScrollEx()
        {
        }

        public class DkScrollBarEx
        {
            public DkScrollBarEx()
            {
            }
        }
    }
}
