namespace Zallanex.OFS.OFSC.Core
{
	/// <summary>
	/// Extends ImageExtend so as to allow it to pass the filename as an argument to the constructor
	/// while loading the default image initially.
	/// </summary>
    public class ImageExtendForSoCo : ImageExtend
    {
        /// <summary>
        /// Only stores the file name. Any image loading is left to the base class.
        /// </summary>
        public ImageExtendForSoCo(string fileName)
        {
            this.fileName = fileName;
        }
    }
}
