/*
 * Holds a player's social profile fields and a display name built once from the first and last
 * name.
 */
using UnityEngine;

public class SocialData {

        public SocialData()
        {
            
        }

    public string ViewerId {get;set;}
    public string FirstName {get;set;}
    public string LastName {get;set;}
    public string Photo {get;set;}
    
    string _formatNameCache;
    
    public string FormatName
    {
        get 
        {
            // The cache is filled on first read and then kept, so later name changes do not show;
            // a name over 20 characters is cut to 17 plus an ellipsis, so a 25-character name
            // yields 20.
            if (string.IsNullOrEmpty(_formatNameCache))
            {
                _formatNameCache = FirstName+" "+LastName;
                if (_formatNameCache.Length > 20)
                {
                    _formatNameCache = _formatNameCache.Remove(17)+"...";
                }
            }
                
            return _formatNameCache;
        }    
    }
    
}
