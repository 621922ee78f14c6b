/*
 * Wraps the MonkeyCache file store so HTTP responses can be cached as strings, keyed by their full
 * URL, with an expiry and optionally an ETag. Current is one shared instance, and its construction
 * sets the Barrel application id before any cache call goes through it. Lookups and removals by
 * tag or ETag scan every active key, so their cost grows with the number of cached entries.
 */
using System;
using System.Collections.Generic;
using MonkeyCache;
using System.Linq;
using MonkeyCache.FileStore;

namespace Fendavo.Mobile.Helper
{
    public class CacheMonkeyHelper
    {
        public static CacheMonkeyHelper Current { get; } = new CacheMonkeyHelper();

        public CacheMonkeyHelper()
        {
            Barrel.ApplicationId = "Fendavo";
        }
        public void Initialize()
        {
            Barrel.ApplicationId = "Fendavo";
        }
        public void AddUrl(string Url, string response)
        {
            var Key = string.Empty;
            List<string> diveideds = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            Key = diveideds.Count > 2 ? diveideds[2] : diveideds[0];
            // The whole URL is the key, and the entry expires one day after it is stored.
            Barrel.Current.Add(key: Url, data: response, expireIn: TimeSpan.FromDays(1));
        }
        public string GetCahedUrl(string Url) => Barrel.Current.Get<string>(Url);

        public bool CheckifUrlExpir(string Url) => Barrel.Current.IsExpired(key: Url);

        public bool CheckUrlIsUrlFoundInCachee(string Url) => Barrel.Current.Exists(key: Url);

        public void RemoveAllExpireUrl() => Barrel.Current.EmptyExpired();

        public void RemoveUrlToUpdate(string Url) => Barrel.Current.Empty(key: Url);

        public void RemoveAllUrl() => Barrel.Current.EmptyAll();

        /// <summary>
        /// Only entries that have not expired are listed, so the tag and ETag methods below never
        /// see stale entries.
        /// </summary>
        public IEnumerable<string> GetAllKeys() => Barrel.Current.GetKeys(CacheState.Active);

        public void RemoveUrlToUpdateByTag(string Tag)
        {
            foreach (var item in GetAllKeys())
            {
                // This is a substring match, so one tag can clear several entries: "profile"
                // removes both ".../profile/1" and ".../profiles".
                if (item.Contains(Tag))
                {
                    Barrel.Current.Empty(item);
                }
            }
        }
        public void RemoveUrlToUpdateByETag(string Tag)
        {
            foreach (var item in GetAllKeys())
            {
                if (Barrel.Current.GetETag(item) == Tag)
                {
                    Barrel.Current.Empty(item);
                }
            }
        }

        /// <summary>
        /// Returns the body of the first active entry whose ETag matches, in key order, or an empty
        /// string when none does.
        /// </summary>
        public string GetCachedURlByEtag(string tag)
        {
            foreach (var item in GetAllKeys())
            {
                if (Barrel.Current.GetETag(item) == tag)
                {
                    return Barrel.Current.Get<string>(item);
                }
            }
            return string.Empty;
        }

        public string GetEtagForUrl(string Url)
        {
            foreach (var item in GetAllKeys())
            {
                if (item.Equals(Url))
                {
                    return Barrel.Current.GetETag(item);
                }
            }
            // "none" comes back when the URL is not an active key, which includes entries that
            // have already expired.
            return "none";
        }

        public void AddUrlEtag(string Url, string response, string Tag, TimeSpan mazAge)
        {
            // The old entry is emptied first, so the new body and ETag replace it. The new expiry
            // is counted from now using the given duration.
            Barrel.Current.Empty(Url);
            Barrel.Current.Add(Url, response, mazAge, eTag: Tag);
        }
    }
}
