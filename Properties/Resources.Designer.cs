namespace WICDS_Manager_v1._0.Properties {
    /// <summary>
    /// Zugriff auf die Bilder aus Resources.resx (die Flaggen der Sprachknöpfe).
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan = new global::System.Resources.ResourceManager("WICDS_Manager_v1._0.Properties.Resources", typeof(Resources).Assembly);

        internal static global::System.Drawing.Bitmap germany {
            get {
                return ((global::System.Drawing.Bitmap)(resourceMan.GetObject("germany")));
            }
        }

        internal static global::System.Drawing.Bitmap unitedkindom {
            get {
                return ((global::System.Drawing.Bitmap)(resourceMan.GetObject("unitedkindom")));
            }
        }
    }
}
