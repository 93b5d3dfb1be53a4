/*
 * Throttles repeated actions per client by counting attempts under a key made from the action name
 * and the client's host address. AddActionAttempt records an attempt, IsAllow checks the count and
 * the time since the last attempt, and ClearActionAttempts removes the entry. All three share one
 * static dictionary across requests and sessions, and each takes the same lock before touching it.
 * Without a session, attempts are not recorded and IsAllow finds no entry.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Elrarel.Web.Share
{
    public static class AttemptManager
    {
        /// <summary>
        /// Guards every access to ActionAttempts, because Dictionary does not support concurrent
        /// use by parallel requests.
        /// </summary>
        private static readonly object SyncRoot = new object();
        private static readonly Dictionary<string, AttemptInfo> ActionAttempts = new Dictionary<string, AttemptInfo>();

        /// <summary>
        /// Without a session this returns a new empty dictionary, so writes are discarded and
        /// lookups find nothing.
        /// </summary>
        private static Dictionary<string, AttemptInfo> GetActionAttempts()
        {
            if (HttpContext.Current.Session == null)
            {
                return new Dictionary<string, AttemptInfo>();
            }

            return ActionAttempts;
        }

        private static string GetClientIp()
        {
            var context = System.Web.HttpContext.Current;
            if (context?.Request == null)
            {
                // Every request without a context shares this placeholder, and so shares one
                // counter per action.
                return "unknown";
            }
            return context.Request.UserHostAddress;
        }

        // Add action Attempt
        public static int AddActionAttempt(string action)
        {
            if (HttpContext.Current.Session == null)
            {
                return 0;
            }

            lock (SyncRoot)
            {
                var clientIp = GetClientIp();
                var actionAttempts = GetActionAttempts();
                // IsAllow and ClearActionAttempts build the same key, so a change here must be
                // made in all three.
                var key = action + ":" + clientIp;
                if (actionAttempts.ContainsKey(key))
                {
                    actionAttempts[key].Count++;
                    // Each new attempt moves LastTime, which restarts the wait that IsAllow
                    // measures.
                    actionAttempts[key].LastTime = DateTime.Now;
                }
                else
                {
                    actionAttempts[key] = new AttemptInfo()
                    {
                        Action = action,
                        Ip = clientIp,
                        Count = 1,
                        LastTime = DateTime.Now
                    };
                }

                return actionAttempts[key].Count;
            }
        }

        public static Elrarel.Share.ServiceResult IsAllow(string action)
        {
            lock (SyncRoot)
            {
                var clientIp = GetClientIp();
                var actionAttempts = GetActionAttempts();
                var key = action + ":" + clientIp;
                if (!actionAttempts.ContainsKey(key))
                {
                    return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                }

                var lastAttempt = actionAttempts[key];
                // The time since the latest attempt; the required wait grows with the count.
                var t = DateTime.Now - lastAttempt.LastTime;
                var attemptCounter = lastAttempt.Count;

                if (attemptCounter < 5)
                {
                    return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                }

                if (attemptCounter == 5)
                {
                    // For example, count 5 with the last attempt 90 seconds ago gives TotalMinutes
                    // 1.5, which is not above 2, so the attempt is refused. The count is not reset
                    // after the wait, so the next recorded attempt makes it 6.
                    if (t.TotalMinutes > 2)
                    {
                        return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                    }

                    return Elrarel.Share.ServiceResult.GetUnSuccessful("دو دقیقه دیگر مجدد تلاش کنید");
                }

                if (attemptCounter == 6)
                {
                    // With a count of 6, the 20-minute wait runs from the sixth attempt; 25
                    // minutes later the action is allowed.
                    if (t.TotalMinutes > 20)
                    {
                        return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                    }

                    return Elrarel.Share.ServiceResult.GetUnSuccessful("بیست دقیقه دیگر مجدد تلاش کنید");
                }

                if (attemptCounter >= 7)
                {
                    // From the seventh attempt on, an hour must pass. The entry is then removed,
                    // so counting starts again from one.
                    if (t.TotalMinutes > 60)
                    {
                        // This is called while SyncRoot is already held; C# locks are reentrant on
                        // the same thread, so it does not block.
                        ClearActionAttempts(action);
                        return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                    }

                    return Elrarel.Share.ServiceResult.GetUnSuccessful("یکساعت دیگر مجدد تلاش کنید");
                }

                return Elrarel.Share.ServiceResult.GetUnSuccessful("یکساعت دیگر مجدد تلاش کنید");
            }
        }

        public static void ClearActionAttempts(string action)
        {
            lock (SyncRoot)
            {
                var clientIp = GetClientIp();
                var actionAttempts = GetActionAttempts();
                var key = action + ":" + clientIp;
                if (actionAttempts.ContainsKey(key))
                {
                    actionAttempts.Remove(key);
                }
            }
        }

        /// <summary>
        /// Holds one record per key: the attempt count and the time of the latest attempt.
        /// </summary>
        private class AttemptInfo
        {
            public string Action { get; set; }
            public string Ip { get; set; }
            public DateTime LastTime { get; set; }
            public int Count { get; set; }
        }
    }
}
