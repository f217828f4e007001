/*
 * Base of the message types. Subclasses set TypeDescription to their full type name, and ShortType
 * strips the shared namespace prefix for display.
 */
using System;

namespace Pegasus.Opera3SE.IMS.Messages
{
	[Serializable]
	public abstract class MessageBase
	{
		public virtual string TypeDescription { get; set; }

		public string ShortType 
		{
			get { return TypeDescription.Replace("Pegasus.Opera3SE.IMS.Messages.", string.Empty); }
		}

		public MessageBase MakeCopy()
		{
			return (MessageBase)MemberwiseClone();
		}

		public virtual string AsLogText()
		{
			return "Formatting not available";
		}
	}
}
