/*
 * A message with no payload beyond the type description its constructor sets.
 */
using System;

namespace Pegasus.Opera3SE.IMS.Messages
{
	[Serializable]
	public class EmptyMessage: MessageBase
	{
		public EmptyMessage()
		{
			TypeDescription = GetType().FullName;
		}
    }
}
