using System;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace DynamicLight2D
{
    public class Resources2DDL
    {

        /// <summary>
        /// Finds an embedded resource in the running assembly by its manifest name. Returns null if
        /// no resource has that name.
        /// </summary>
        private static Stream getStream(String name)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
        }

        public static Texture2D getTexture2D(int id)
        {
            // The id is appended to the name, so id 3 reads the resource "LensFlareEffect3".
            Stream imageStream = getStream("LensFlareEffect" + id);
            byte[] imageBuffer = null;
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                // Copies in 1024-byte chunks until Read returns 0, so a resource of any length is
                // read whole.
                do
                {
                    byte[] buffer = new byte[1024];
                    read = imageStream.Read(buffer, 0, 1024);
                    ms.Write(buffer, 0, read);
                } while (imageStream.CanRead && read > 0);
                imageBuffer = ms.ToArray();
            }
            imageStream.Close();
            // LoadImage replaces the 1x1 size with the decoded image's dimensions.
            Texture2D texture = new Texture2D(1, 1);
            texture.LoadImage(imageBuffer);
            return texture;
        }


    }
}
