using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Security.Permissions;
using System.Drawing.Design;

using Zallanex.OFS.OFSC.Core.TypeConverters;
using Zallanex.OFS.OFSC.Core.TypeEditors;

namespace Zallanex.OFS.OFSC.Core
{
	/// <summary>
	/// Image extended class to display the File name in the property viewer.
	/// </summary>
	/// <remarks>
	/// <para>
	///		This class mimics all the properties of <c>Image</c> class and adds a 
	///		extra property 'FileName'  to exploit it in the property window.
	/// </para>
	/// </remarks>
	/// <example>
	///		<para> 
	///			The following example shows you how to use it:
	///		</para>
	///	<code>
	///		ImageExtend newImage = new ImageExtend( image , fileName);
	///	</code>
	///	</example>

	[TypeConverter(typeof(ImageTypeConverter))]
	[Editor(typeof(ImageFilePathEditor), typeof(UITypeEditor))]
	[Serializable]
	public class ImageExtend 
	{ 

		#region ( Fields )
		/// <summary>
		/// Holds the image alongside its file name so the property grid can show the name instead
		/// of the bitmap.
		/// </summary>
		private Image  image;
		/// <summary>
		/// It defaults to "Image", so ToString and the grid show that text when no file name is
		/// given.
		/// </summary>
		public  string fileName="Image";
		/// <summary>
		/// -1 means no position in an image list. It stays -1 unless the three-argument constructor
		/// or ImageIndex sets it.
		/// </summary>
		private int imageIndex=-1;
		
		#endregion

		#region( Constructors )
		/// <summary>
		/// Default constructior
		/// </summary>

		public ImageExtend()
		{
		}


		/// <summary>
		///  Constructor to include the FileName property
		///  </summary>
		/// <param name="image">image to be instantiated</param>
		/// <param name="fileName">File Name to be displayed in the Property window</param>
		public ImageExtend(Image image, string fileName)
		{
			this.image    = image;
			this.fileName = fileName;
		}

		/// <summary>
		///  Constructor to include the FileName property
		///  </summary>
		/// <param name="image">image to be instantiated</param>
		/// <param name="fileName">File Name to be displayed in the Property window</param>
		/// <param name="imageIndex">Index of the image in its image list</param>
		public ImageExtend(Image image, string fileName, int imageIndex)
		{
			// This goes through the Image property, which has the same effect as assigning the
			// field directly.
			this.Image    = image;
			this.fileName = fileName;
			this.imageIndex = imageIndex;
		}

		/// <summary>
		///  Constructor to include the FileName property
		///  </summary>
		/// <param name="fileName">File Name to be displayed in the Property window</param>
		public ImageExtend(string fileName)
		{
			this.fileName = fileName;
		}
		#endregion( Constructors )

		#region( Properties )
		/// <summary>
		/// FilePath property is associated with the File name browse
		/// </summary>
		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		
		}

		/// <summary>
		/// Class property of the stored image.
		/// </summary>
		public Image Image
		{
			get
			{
				return image;
			}
			set
			{
				image = value;
			}
		}

		/// <summary>
		/// Index of the image in its associated parent imaglist
		/// </summary>
		public int ImageIndex
		{
			get
			{
				return imageIndex;
			}
			set
			{
				imageIndex = value;
			}
		}
		#endregion ( Properties ) 

		#region Methods

		/// <summary>
		/// Representation in string format
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Returns the full stored name, which may be null if set so. The converter shows only
			// the file part.
			return fileName ;
		}
		#endregion

		
	}
}
