/*
 * Holds one process-wide Action that any code can set and later invoke; it is null until assigned.
 */
using System;

namespace SELLEZO.SGAProfessor.Core.Helpers
{
	public class ActionManagerHelper
	{
        #region Propriedades

		public static Action Trigger { get; set; }
        #endregion
    }
}
