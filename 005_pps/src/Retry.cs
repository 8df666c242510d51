/*
 * Runs a delegate up to maxAttemptCount times. After each failure, it shows a Retry/Cancel error
 * dialog. Cancel throws a CCommunicationException that wraps the caught exception. Retry loops,
 * and once every attempt has failed, a plain Exception is thrown.
 */
using System;
using System.Windows.Forms;
using pps.Exceptions;

namespace pps
{
    public static class Retry
    {
        public static void Do(
            Action action,
            int maxAttemptCount = 3)
        {
            // Adapts the void action to the generic overload by returning null, so both share one
            // retry loop.
            Do<object>(() =>
            {
                action();
                return null;
            }, maxAttemptCount);
        }

        public static T Do<T>(
            Func<T> action,
            int maxAttemptCount = 3)
        {
            Exception performedException = new Exception();
            for (int attempted = 0; attempted < maxAttemptCount; attempted++)
            {
                try
                {
                    return action();
                }
                catch (Exception exception)
                {
                    DialogResult result = MessageBox.Show(CPPS.DlgStrings[CLiterals.STR_5_SWITCH_TO_LOCAL], CPPS.ErrStrings[CErrors.ERR_5_INTERNET_COMMUNICATION_ERROR], MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                    if (result == DialogResult.Cancel)
                        throw new CCommunicationException("ApiException", exception);
                }
            }
            // Reached after the user picked Retry on every failure, or at once without calling
            // action when maxAttemptCount is zero or less.
            throw new Exception();
        }
    }
}
