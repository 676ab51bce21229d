/*
 * Handler shape that receives one DateTime, which is why System is imported.
 */
using System;

namespace Sylelor.ContentSharing.Common
{
	public delegate void StatChange_UpdateDateTime(DateTime dt);
}
