namespace ZENDEVIA
{
    // The host's sync page sets the mouse's effect here (036_ALROVAN Lighting.SetSyncEffect: 1 static,
    // 2 breathing, 3 color cycle, all areas, full brightness). No lighting page of this mouse is in the tree.
    public class Lighting
    {
        private static Lighting m_instance;

        public static Lighting getInstance()
        {
            if (m_instance == null)
                m_instance = new Lighting();

            return m_instance;
        }

        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            if (iEffectIndex >= 1 && iEffectIndex <= 3)
                Protocol.getInstance().SetEffct(iEffectIndex - 1, 3, 4, 0, 0, iColorR, iColorG, iColorB, false);
        }
    }
}
