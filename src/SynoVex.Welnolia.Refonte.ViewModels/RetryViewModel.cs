/*
 * Runs an action, retrying at once with no delay, only while it throws RetryableServerException;
 * any other exception stops the attempts. It returns true on success and false otherwise. With
 * maxRetries null it loops until success or a non-retryable failure; with n ≥ 1 the action runs at
 * most n times, so 3 means three attempts.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using System;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class RetryViewModel
    {
        public static bool ExecuteWithManualRetry(Action action, int? maxRetries = null)
        {
            int counter = 0;
            while (true)
            {
                bool retryable;
                try
                {
                    action();
                    return true;
                }
                catch (RetryableServerException)
                {
                    retryable = true;
                }
                catch (Exception)
                {
                    retryable = false;
                }
                if (!retryable)
                    break;
                counter++;
                if (maxRetries != null && counter >= maxRetries)
                    break;
            }
            return false;
        }
    }
}
