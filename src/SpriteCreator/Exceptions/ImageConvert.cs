/*
 * Base image conversion error whose message quotes the file name before the reason.
 */
using System;

namespace SpriteCreator.Exceptions {
    public class ImageConvert : Exception {
        public ImageConvert( string filename, string message )
            : base( "Could not convert file \"" + filename + "\": " + message ) {
        }
    }
}
