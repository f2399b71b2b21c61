namespace QuavoLor.Properties
{
    using System;

    /// <summary>
    /// Strongly typed access to the localised strings in QuavoLorRes.resx.
    /// </summary>
    internal class QuavoLorRes
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// The cached ResourceManager over QuavoLor.Properties.QuavoLorRes.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuavoLor.Properties.QuavoLorRes", typeof(QuavoLorRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
    }
}
