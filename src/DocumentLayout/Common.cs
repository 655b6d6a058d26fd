/*
 * Holds fixed fractional positions, all between 0 and 1, for placing student-name and school-name
 * text, with separate Left/Top pairs for print and display output and for Chinese and English
 * layouts.
 */
namespace DocumentLayout
{
    internal static class Common
    {
        /// <summary>
        /// Every Left value in the class is 0.485. The print Top values are identical for Chinese
        /// and English.
        /// </summary>
        public const float printStudentNameChineseLayout_Left = 0.485f;
        public const float printStudentNameChineseLayout_Top = 0.578f;

        public const float printSchoolNameChineseLayout_Left = 0.485f;
        public const float printSchoolNameChineseLayout_Top = 0.328f;

        public const float printSchoolName2ChineseLayout_Left = 0.485f;
        public const float printSchoolName2ChineseLayout_Top = 0.287f;

        public const float printStudentNameEnglishLayout_Left = 0.485f;
        public const float printStudentNameEnglishLayout_Top = 0.578f;

        public const float printSchoolNameEnglishLayout_Left = 0.485f;
        public const float printSchoolNameEnglishLayout_Top = 0.328f;

        public const float printSchoolName2EnglishLayout_Left = 0.485f;
        public const float printSchoolName2EnglishLayout_Top = 0.287f;

        /// <summary>
        /// In the display set the student-name Top is the smallest value, while in the print set it
        /// is the largest.
        /// </summary>
        public const float displayStudentNameChineseLayout_Left = 0.485f;
        public const float displayStudentNameChineseLayout_Top = 0.42f;

        public const float displaySchoolNameChineseLayout_Left = 0.485f;
        public const float displaySchoolNameChineseLayout_Top = 0.665f;

        public const float displaySchoolName2ChineseLayout_Left = 0.485f;
        public const float displaySchoolName2ChineseLayout_Top = 0.715f;

        /// <summary>
        /// The English display student-name Top is 0.415, which differs from the Chinese value of
        /// 0.42.
        /// </summary>
        public const float displayStudentNameEnglishLayout_Left = 0.485f;
        public const float displayStudentNameEnglishLayout_Top = 0.415f;

        public const float displaySchoolNameEnglishLayout_Left = 0.485f;
        public const float displaySchoolNameEnglishLayout_Top = 0.665f;

        public const float displaySchoolName2EnglishLayout_Left = 0.485f;
        public const float displaySchoolName2EnglishLayout_Top = 0.715f;
    }
}
