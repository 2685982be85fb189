// Stand-in for the EasyMobile plug-in, as far as the game calls it: sign-in and leaderboards,
// the app store, rewarded ads and local notifications. Plain stand-ins for services that can't be
// had here: nobody is signed in until the host signs a user in; the store answers unpaid unless a
// test's own call sets it paid; an ad is always ready and completes when shown; notifications are
// kept as pending.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;

namespace EasyMobile
{
    public static class GameServices
    {
        class User : ILocalUser
        {
            public string userName { get; set; }
            public Texture2D image { get; set; }
        }

        class Score : IScore
        {
            public string userID { get; set; }
            public long value { get; set; }
        }

        static readonly Dictionary<string, List<Score>> leaderboards = new Dictionary<string, List<Score>>();

        public static ILocalUser LocalUser { get; private set; }

        /// <summary>The host's part: a user signs in (null signs out).</summary>
        public static void SignIn(string userName, Texture2D image)
        {
            LocalUser = userName == null ? null : new User { userName = userName, image = image };
        }

        /// <summary>Keeps each user's best score.</summary>
        public static void ReportScore(long score, string leaderboardName)
        {
            if (!leaderboards.TryGetValue(leaderboardName, out List<Score> scores))
                leaderboards[leaderboardName] = scores = new List<Score>();
            Score mine = scores.FirstOrDefault(s => s.userID == LocalUser.userName);
            if (mine == null) scores.Add(new Score { userID = LocalUser.userName, value = score });
            else mine.value = Math.Max(mine.value, score);
        }

        public static void UnlockAchievement(string achievementName)
        {
            Debug.Log("Achievement unlocked: " + achievementName);
        }

        /// <summary>scoreCount scores from the fromRank-th best (1 is the best).</summary>
        public static void LoadScores(string leaderboardName, int fromRank, int scoreCount, TimeScope timeScope, UserScope userScope, Action<string, IScore[]> callback)
        {
            leaderboards.TryGetValue(leaderboardName, out List<Score> scores);
            IScore[] page = (scores ?? new List<Score>()).OrderByDescending(s => s.value).Skip(fromRank - 1).Take(scoreCount).ToArray();
            callback(leaderboardName, page);
        }
    }

    public class IAPProduct
    {
        public string Name;
    }

    public static class InAppPurchasing
    {
        static string paidPrice;

        public static event Action<IAPProduct> PurchaseCompleted;

        /// <summary>
        /// Only a test's own call makes the store answer paid, with this localized price; null
        /// makes it answer unpaid again.
        /// </summary>
        public static void SetPaidForTest(string localizedPrice) { paidPrice = localizedPrice; }

        public static void Purchase(string productName)
        {
            if (paidPrice == null)
            {
                Debug.Log("Purchase failed: " + productName);
                return;
            }
            if (PurchaseCompleted != null) PurchaseCompleted(new IAPProduct { Name = productName });
        }

        public static ProductMetadata GetProductLocalizedData(string productName)
        {
            return paidPrice == null ? null : new ProductMetadata { localizedPriceString = paidPrice };
        }
    }

    public static class Advertising
    {
        public static event Action RewardedAdCompleted;

        public static bool IsRewardedAdReady() { return true; }

        public static void ShowRewardedAd()
        {
            if (RewardedAdCompleted != null) RewardedAdCompleted();
        }
    }

    public class NotificationContent
    {
        public string title;
        public string body;
    }

    public class NotificationRequest
    {
        public string id;
        public NotificationContent content;
        public DateTime fireDate;
    }

    public static class Notifications
    {
        static readonly List<NotificationRequest> pending = new List<NotificationRequest>();

        public static string ScheduleLocalNotification(TimeSpan delay, NotificationContent content)
        {
            var request = new NotificationRequest { id = Guid.NewGuid().ToString(), content = content, fireDate = DateTime.Now + delay };
            pending.Add(request);
            return request.id;
        }

        public static void CancelPendingLocalNotification(string id) { pending.RemoveAll(r => r.id == id); }
        public static void CancelAllPendingLocalNotifications() { pending.Clear(); }

        public static void GetPendingLocalNotifications(Action<NotificationRequest[]> callback)
        {
            callback(pending.ToArray());
        }
    }
}
