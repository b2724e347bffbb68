namespace MousePad_NH01
{
    // The pad's page is 025's, whose pages, protocol and state this pad runs on; the host finds the page by the
    // name MainPage among this plug-in's own types.
    public static class MainPage
    {
        public static MousePad_DALLATEC.MainPage getInstance()
        {
            return MousePad_DALLATEC.MainPage.getInstance();
        }
    }
}
