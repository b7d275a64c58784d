/*
 * Shared constants: two string keys naming push stack manager initialization and finalization, and
 * one navigation result code.
 */
using System;



namespace SELLEZO.Framework.Mobile.UI
{
    public class SELLEZOFrameworkMobileUIConstants
    {
        public const String INITIALIZE_PUSH_STACK_MANAGER = "InitializePushStackManager";

        public const String FINALIZE_PUSH_STACK_MANAGER = "FinalizePushStackManager";

        public const int FILE_NAVIGATION_RESULT = 5;
    }
}
