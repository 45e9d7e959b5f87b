/*
 * Declares an internal class with no fields, whose only member is an empty constructor.
 */
using System.Windows.Forms;
using System.Xml.Xsl;

namespace CydeVex
{
	class Goodies
	{
		public Goodies()
		{
		}
	}
}
