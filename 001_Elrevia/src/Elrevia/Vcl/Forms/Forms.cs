/*
 * Two alias types, each reporting the nested type it stands for through GetOriginalType:
 * TCustomFrame.qf and TCustomForm.ks.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using System;

namespace Elrevia.Vcl.Forms
{
	public class TCustomFrameClass : TAliasTypeBase
	{
		public Type GetOriginalType()
		{
			return typeof(TCustomFrame.qf);
		}
	}
	public class TCustomFormClass : TAliasTypeBase
	{
		public Type GetOriginalType()
		{
			return typeof(TCustomForm.ks);
		}
	}
}
