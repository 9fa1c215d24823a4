/*
 * Security question choices with implicit numbers, NotUsed being 0 and FirstSchool 20. Each real
 * question has a System.ComponentModel DescriptionAttribute holding readable text, which can
 * differ from the member name. NotUsed has no attribute, so code that reads descriptions finds
 * none for it. Inserting or reordering members shifts the numbers of every member that follows.
 */
using System.ComponentModel;

namespace RenleTec.WebApi.Models
{
    ///<summary>
    /// Security questions
    /// </summary>
    public enum SecurityQuestions
    {

        /// <summary>
        /// Should be used when returning a security question.
        /// </summary>
        NotUsed,

        /// <summary>
        /// The first real question, numbered 1.
        /// </summary>
        [Description("First employer")]
        FirstEmployer,

        [Description("Vacation home")]
        VacationHome,

        [Description("Eldest child birth")]
        EldestChildBirth,

        [Description("Favorite roommate")]
        FavoriteRoommate,

        [Description("Hometown highway")]
        HometownHighway,

        [Description("First car")]
        FirstCar,

        [Description("Best highschool friend")]
        BestHighScoolFriend,

        [Description("Highschool mascot")]
        HighSchoolMascot,

        [Description("Paternal grandfather first name")]
        PaternalGrandfatherFirstName,

        [Description("Promotion")]
        Promotion,

        [Description("Father middle name")]
        FatherMiddleName,

        [Description("Father Employer")]
        FatherEmployer,

        [Description("FavoriteCollegeSport")]
        FavoriteCollegeSport,

        [Description("Mother born")]
        MotherBorn,

        [Description("City college")]
        CityCollege,

        [Description("Phobia")]
        Phobia,

        [Description("Hair stylist")]
        HairStylist,

        [Description("Retire place")]
        RetirePlace,

        [Description("Vacation place")]
        VacationPlace,

        /// <summary>
        /// The last member, numbered 20; a new member added after it takes 21 without renumbering
        /// the others.
        /// </summary>
        [Description("First school")]
        FirstSchool

    }
}
