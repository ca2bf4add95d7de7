/*
 * Holds one contact record as a flat set of public, settable string properties, with no behaviour
 * of its own. Nothing in the class parses, validates or links the values, so flags, counts, dates,
 * years, identifiers and coordinates all go in and come out as text. A new instance starts with
 * every property null, and callers fill and read whichever properties they need, in any order. No
 * property depends on another, so setting one never changes a different one, and the class keeps
 * no rule across its fields.
 */
namespace ClientBackup.Dao
{
    /// <summary>
    /// Property names are all lowercase, and some have a wl_ prefix. Any code that matches them by
    /// name, for example through reflection or a name-based mapper, must use these exact spellings.
    /// </summary>
    public class EdbSimpleContact
    {
        /// <summary>
        /// The is-prefixed properties from here through iswvidbuddy are typed as string, not bool,
        /// so each one accepts any text, including empty strings or words other than true and
        /// false. Code that tests one has to decide for itself how null, empty and unexpected text
        /// are read.
        /// </summary>
        public string isautoupdatedisabled
        {
            get;
            set;
        }
        public string isbuddy
        {
            get;
            set;
        }
        public string isbusinessmobilebuddy
        {
            get;
            set;
        }
        public string isforeignnetworkbuddy
        {
            get;
            set;
        }
        /// <summary>
        /// Setting isdeleted changes only this string. No other property is cleared, hidden or
        /// blocked by it, so a record marked this way still carries all its other values.
        /// </summary>
        public string isdeleted
        {
            get;
            set;
        }
        public string isfederatedbuddy
        {
            get;
            set;
        }
        public string ishidden
        {
            get;
            set;
        }
        public string ishidingfrom
        {
            get;
            set;
        }
        public string islkpneeded
        {
            get;
            set;
        }
        public string ismessenger4buddy
        {
            get;
            set;
        }
        public string ismobilebuddy
        {
            get;
            set;
        }
        public string ismobileenabled
        {
            get;
            set;
        }
        public string isnotmobilevisible
        {
            get;
            set;
        }
        public string ispassportnamehidden
        {
            get;
            set;
        }
        public string isreplicationerror
        {
            get;
            set;
        }
        public string isshellcontact
        {
            get;
            set;
        }
        public string issmtp
        {
            get;
            set;
        }
        public string iswvidbuddy
        {
            get;
            set;
        }
        /// <summary>
        /// rowid is kept as text even when it holds digits. Ordering records with an ordinal string
        /// comparison on it puts "10" before "9", because the first characters '1' and '9' decide
        /// the order.
        /// </summary>
        public string rowid
        {
            get;
            set;
        }
        /// <summary>
        /// Several image-related values come in actual/display pairs: animated scene, badge, ddp,
        /// scene, and the dynamic, static and file-based user tile. Each half of a pair is an
        /// independent property, so setting one never fills, copies or checks the other.
        /// </summary>
        public string animatedsceneactualobjectstorename
        {
            get;
            set;
        }
        public string animatedscenedisplayobjectstorename
        {
            get;
            set;
        }
        public string animatedsceneactualid
        {
            get;
            set;
        }
        public string animatedscenedisplayid
        {
            get;
            set;
        }
        /// <summary>
        /// Dates such as anniversary and birthdate are stored as raw text with no format enforced.
        /// Two records may hold the same date in different layouts, and comparing the strings does
        /// not compare the dates.
        /// </summary>
        public string anniversary
        {
            get;
            set;
        }
        public string assistantname
        {
            get;
            set;
        }
        public string badgeactualid
        {
            get;
            set;
        }
        public string badgedisplayid
        {
            get;
            set;
        }
        public string badgeactualobjectstorename
        {
            get;
            set;
        }
        public string badgedisplayobjectstorename
        {
            get;
            set;
        }
        public string birthdate
        {
            get;
            set;
        }
        public string businessmobilephone
        {
            get;
            set;
        }
        /// <summary>
        /// changenumber is text, so comparing two values as strings does not follow numeric order.
        /// "100" sorts before "99" under an ordinal comparison.
        /// </summary>
        public string changenumber
        {
            get;
            set;
        }
        /// <summary>
        /// cid is independent of wl_invitercid and of the other identifier properties. A record can
        /// hold any combination of them, including none.
        /// </summary>
        public string cid
        {
            get;
            set;
        }
        public string colorscheme
        {
            get;
            set;
        }
        public string comments
        {
            get;
            set;
        }
        public string companyname
        {
            get;
            set;
        }
        public string contacttype
        {
            get;
            set;
        }
        public string ddpactualobjectstorename
        {
            get;
            set;
        }
        public string ddpdisplayobjectstorename
        {
            get;
            set;
        }
        /// <summary>
        /// defaultemailtype, defaultlocationtype and defaultphonetype are not checked against the
        /// email, address and phone properties. A default can name a kind for which this record
        /// holds no value.
        /// </summary>
        public string defaultemailtype
        {
            get;
            set;
        }
        public string defaultlocationtype
        {
            get;
            set;
        }
        public string defaultphonetype
        {
            get;
            set;
        }
        public string digitalcertificates
        {
            get;
            set;
        }
        public string dynamicusertileactualid
        {
            get;
            set;
        }
        public string dynamicusertiledisplayid
        {
            get;
            set;
        }
        public string emailformat
        {
            get;
            set;
        }
        /// <summary>
        /// favoriteorder is a string, so sorting contacts by it with string comparison puts "10"
        /// before "2". Numeric ordering requires parsing first, and a null or non-numeric value
        /// must be dealt with at that point.
        /// </summary>
        public string favoriteorder
        {
            get;
            set;
        }
        /// <summary>
        /// federatedaddress, federatedemailcategory and federatedemailexternal form a three-part
        /// set. messenger4 and wvid repeat the same pattern, and the three parts are never kept
        /// consistent with one another.
        /// </summary>
        public string federatedaddress
        {
            get;
            set;
        }
        public string federatedemailcategory
        {
            get;
            set;
        }
        public string federatedemailexternal
        {
            get;
            set;
        }
        /// <summary>
        /// fullname is a separate property and is not built from firstname, middlename, lastname,
        /// title or suffix. Changing a name part leaves fullname as it was.
        /// </summary>
        public string firstname
        {
            get;
            set;
        }
        public string friendlyname
        {
            get;
            set;
        }
        public string fullname
        {
            get;
            set;
        }
        public string gender
        {
            get;
            set;
        }
        public string homecity
        {
            get;
            set;
        }
        public string homecountry
        {
            get;
            set;
        }
        public string homeemail
        {
            get;
            set;
        }
        public string homefax
        {
            get;
            set;
        }
        /// <summary>
        /// Coordinates are stored as text. A value such as "47.6", parsed with double.Parse under a
        /// culture that uses the period as a group separator, reads as 476. Parsing with the
        /// invariant culture reads it as 47.6.
        /// </summary>
        public string homelatitude
        {
            get;
            set;
        }
        public string homelongitude
        {
            get;
            set;
        }
        public string homephone
        {
            get;
            set;
        }
        public string homestate
        {
            get;
            set;
        }
        public string homestreet
        {
            get;
            set;
        }
        public string homewebsite
        {
            get;
            set;
        }
        public string homezipcode
        {
            get;
            set;
        }
        public string jobtitle
        {
            get;
            set;
        }
        /// <summary>
        /// lastattempted and nexttrytime are plain strings next to retrycount. Nothing here
        /// advances, resets or compares them, so any retry schedule lives entirely in calling code.
        /// </summary>
        public string lastattempted
        {
            get;
            set;
        }
        public string lastname
        {
            get;
            set;
        }
        public string managername
        {
            get;
            set;
        }
        /// <summary>
        /// messenger4, messenger4category and messenger4external are three unconnected strings.
        /// Setting the address alone leaves its category and external parts null.
        /// </summary>
        public string messenger4
        {
            get;
            set;
        }
        public string messenger4category
        {
            get;
            set;
        }
        public string messenger4external
        {
            get;
            set;
        }
        public string metroarea
        {
            get;
            set;
        }
        public string middlename
        {
            get;
            set;
        }
        public string mobilephone
        {
            get;
            set;
        }
        public string mobilephonecountrycode
        {
            get;
            set;
        }
        public string msgrerrorcode
        {
            get;
            set;
        }
        public string msnaddress
        {
            get;
            set;
        }
        /// <summary>
        /// mutualfriendscount is a count stored as text. A caller doing arithmetic on it must parse
        /// it and handle null, empty or non-digit content, because the class accepts all of these.
        /// </summary>
        public string mutualfriendscount
        {
            get;
            set;
        }
        /// <summary>
        /// The last-synced and last-changed values are opaque strings. Nothing in the class
        /// compares them or records when a property was set.
        /// </summary>
        public string mutualfriendslastsynced
        {
            get;
            set;
        }
        /// <summary>
        /// name, nickname, quickname, friendlyname and publicdisplayname are five independent
        /// strings. None falls back to another when it is null.
        /// </summary>
        public string name
        {
            get;
            set;
        }
        public string nexttrytime
        {
            get;
            set;
        }
        public string nickname
        {
            get;
            set;
        }
        public string occupation
        {
            get;
            set;
        }
        public string otheremail
        {
            get;
            set;
        }
        public string otherimemail
        {
            get;
            set;
        }
        public string otherphone
        {
            get;
            set;
        }
        public string otheruniversityname
        {
            get;
            set;
        }
        /// <summary>
        /// Years are kept as text, and startyear, endyear and graduationyear are not checked
        /// against one another. An end year earlier than the start year is stored as given.
        /// </summary>
        public string otheruniversitystartyear
        {
            get;
            set;
        }
        public string otheruniversityendyear
        {
            get;
            set;
        }
        public string otheruniversitymajor
        {
            get;
            set;
        }
        public string otheruniversitydegree
        {
            get;
            set;
        }
        public string otheruniversitygraduationyear
        {
            get;
            set;
        }
        public string otheruniversitygreekorganization
        {
            get;
            set;
        }
        public string pager
        {
            get;
            set;
        }
        public string passportcategory
        {
            get;
            set;
        }
        public string personid
        {
            get;
            set;
        }
        public string profession
        {
            get;
            set;
        }
        public string profilelastchanged
        {
            get;
            set;
        }
        public string profilelastsynced
        {
            get;
            set;
        }
        public string publicdisplayname
        {
            get;
            set;
        }
        public string quickname
        {
            get;
            set;
        }
        /// <summary>
        /// replicationerrorcode and replicationerrorfield are not tied to isreplicationerror. A
        /// record can carry an error code while its flag is null, or the reverse.
        /// </summary>
        public string replicationerrorcode
        {
            get;
            set;
        }
        public string replicationerrorfield
        {
            get;
            set;
        }
        public string retrycount
        {
            get;
            set;
        }
        /// <summary>
        /// The rich status message and its URL properties are plain strings. The URL values are not
        /// validated or parsed as URIs, so any text is kept as is.
        /// </summary>
        public string richstatusmessage
        {
            get;
            set;
        }
        public string richstatusmessageurl
        {
            get;
            set;
        }
        public string richstatusmessageurltype
        {
            get;
            set;
        }
        public string richstatusmessageskydriveresourceid
        {
            get;
            set;
        }
        public string richstatusmessagesafeurl
        {
            get;
            set;
        }
        public string sceneactualobjectstorename
        {
            get;
            set;
        }
        public string scenedisplayobjectstorename
        {
            get;
            set;
        }
        public string sceneactualid
        {
            get;
            set;
        }
        public string scenedisplayid
        {
            get;
            set;
        }
        /// <summary>
        /// sendinvitemail is a flag-like value without the is prefix, and it is equally a string.
        /// sendinvitemailtext is stored whether or not that flag holds anything.
        /// </summary>
        public string sendinvitemail
        {
            get;
            set;
        }
        public string sendinvitemailtext
        {
            get;
            set;
        }
        public string serverid
        {
            get;
            set;
        }
        public string serviceid
        {
            get;
            set;
        }
        public string shellcontacttype
        {
            get;
            set;
        }
        public string sourceid
        {
            get;
            set;
        }
        public string sourceobjectid
        {
            get;
            set;
        }
        public string spousename
        {
            get;
            set;
        }
        public string staticusertileactualid
        {
            get;
            set;
        }
        public string staticusertiledisplayid
        {
            get;
            set;
        }
        public string statusmessage
        {
            get;
            set;
        }
        public string suffix
        {
            get;
            set;
        }
        /// <summary>
        /// Each suggest count is paired with a timer property, and both are text. Nothing here
        /// increments a count or relates it to its timer.
        /// </summary>
        public string suggestupsellcount
        {
            get;
            set;
        }
        public string suggestupselltimer
        {
            get;
            set;
        }
        public string suggestvideocount
        {
            get;
            set;
        }
        public string suggestvideotimer
        {
            get;
            set;
        }
        public string suggestvoicecount
        {
            get;
            set;
        }
        public string suggestvoicetimer
        {
            get;
            set;
        }
        public string timezone
        {
            get;
            set;
        }
        public string title
        {
            get;
            set;
        }
        public string trustlevel
        {
            get;
            set;
        }
        public string uniqueid
        {
            get;
            set;
        }
        /// <summary>
        /// The university properties mirror the otheruniversity set field for field. The two groups
        /// are fully separate, so filling one never copies into the other.
        /// </summary>
        public string universityname
        {
            get;
            set;
        }
        public string universitystartyear
        {
            get;
            set;
        }
        public string universityendyear
        {
            get;
            set;
        }
        public string universitymajor
        {
            get;
            set;
        }
        public string universitydegree
        {
            get;
            set;
        }
        public string universitygraduationyear
        {
            get;
            set;
        }
        public string universitygreekorganization
        {
            get;
            set;
        }
        public string unresolvedemail
        {
            get;
            set;
        }
        public string usertilefilepath
        {
            get;
            set;
        }
        public string usertileactualobjectstorename
        {
            get;
            set;
        }
        public string usertiledisplayobjectstorename
        {
            get;
            set;
        }
        /// <summary>
        /// The wl_-prefixed block lives in the same flat record, and the prefix only groups names.
        /// These properties are not linked to their unprefixed neighbours, so wl_displayname and
        /// publicdisplayname can hold different text.
        /// </summary>
        public string wl_createdate
        {
            get;
            set;
        }
        public string wl_displayname
        {
            get;
            set;
        }
        public string wl_domainid
        {
            get;
            set;
        }
        public string wl_domaintag
        {
            get;
            set;
        }
        public string wl_extendeddata
        {
            get;
            set;
        }
        public string wl_invitercid
        {
            get;
            set;
        }
        public string wl_inviteremail
        {
            get;
            set;
        }
        public string wl_invitermessage
        {
            get;
            set;
        }
        public string wl_invitername
        {
            get;
            set;
        }
        public string wl_lastchanged
        {
            get;
            set;
        }
        /// <summary>
        /// wl_ndrcount is another count held as a string, so the earlier notes on parsing and
        /// string ordering apply to it as well.
        /// </summary>
        public string wl_ndrcount
        {
            get;
            set;
        }
        public string wl_profileurl
        {
            get;
            set;
        }
        public string wl_relationshiprole
        {
            get;
            set;
        }
        public string wl_relationshipstate
        {
            get;
            set;
        }
        public string wl_relationshipstatedate
        {
            get;
            set;
        }
        public string wl_relationshiptype
        {
            get;
            set;
        }
        public string wl_usertileurl
        {
            get;
            set;
        }
        public string workplace
        {
            get;
            set;
        }
        public string workcity
        {
            get;
            set;
        }
        public string workcountry
        {
            get;
            set;
        }
        public string workdepartment
        {
            get;
            set;
        }
        public string workemail
        {
            get;
            set;
        }
        public string workfax
        {
            get;
            set;
        }
        /// <summary>
        /// worklatitude and worklongitude follow the same text-only rule as the home coordinates.
        /// Parse them with an explicit culture to get consistent numbers.
        /// </summary>
        public string worklatitude
        {
            get;
            set;
        }
        public string worklongitude
        {
            get;
            set;
        }
        public string workoffice
        {
            get;
            set;
        }
        public string workphone
        {
            get;
            set;
        }
        public string workstate
        {
            get;
            set;
        }
        public string workstreet
        {
            get;
            set;
        }
        public string workwebsite
        {
            get;
            set;
        }
        public string workzipcode
        {
            get;
            set;
        }
        /// <summary>
        /// wvid, wvidcategory and wvidexternal repeat the three-part address pattern used for the
        /// federated and messenger4 values, each settable on its own.
        /// </summary>
        public string wvid
        {
            get;
            set;
        }
        public string wvidcategory
        {
            get;
            set;
        }
        public string wvidexternal
        {
            get;
            set;
        }
        /// <summary>
        /// The constructor body is empty, so every property of a new instance is null rather than
        /// an empty string. Calling a string method on an unset property throws
        /// NullReferenceException. Being public and parameterless, it lets callers create the
        /// object first and then fill properties, for example with an object initializer.
        /// </summary>
        public EdbSimpleContact()
        {
        }
    }
}
