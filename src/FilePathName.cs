/*
 * Names the files the game reads and writes. Config names carry no extension, and ConfigData
 * appends them to Config_Path when loading tables. Save names end in .json and pair with
 * Save_Path.
 */
using UnityEngine;

public class FilePathName
{

    /// <summary>
    /// ConfigData joins each of these directly to Config_Path with no separator of its own, so the
    /// trailing slash in Config_Path is what separates folder from name.
    /// </summary>
    public const string Objects_Config_File_Name = "ConfigData_Object";
    public const string Goto_Config_File_Name = "ConfigData_Goto";
    public const string GemDB_Config_File_Name = "ConfigData_ShopGemBD";
    public const string ScoreDB_Config_File_Name = "ConfigData_ShopScoreDB";
    public const string ShopHotTitle_Config_File_Name = "ConfigData_ShopHotTitle";
    public const string ShopHotItem_Config_File_Name = "ConfigData_ShopHot";
    public const string Badge_Config_File_Name = "ConfigData_Badge";
    public const string AchGrade_Config_File_Name = "ConfigData_AchGrade";
    public const string AchTask_Config_File_Name = "ConfigData_AchTask";
    public const string Email_Config_File_Name = "ConfigData_Email";
    public const string DailyTask_Config_File_Name = "ConfigData_DailyTask";
    public const string SupplyBox_Config_File_Name = "ConfigData_SupplyBox";
    public const string DailyTaskBox_Config_File_Name = "ConfigData_DailyTaskBox";
    public const string Land7Day_Config_File_Name = "ConfigData_Land7Day";
    public const string ShopGems_Config_File_Name = "ConfigData_ShopGems";
    public const string ShopPlane_Config_File_Name = "ConfigData_ShopPlane";
    public const string GradientColor_Config_File_Name = "ConfigData_GradientColor";
    public const string Career_Config_File_Name = "ConfigData_Career";
    public const string LevelUpExp_Config_File_Name = "ConfigData_LevelExp";
    public const string ShieldedWord_Config_File_Name = "ShieldedWord";


    /// <summary>
    /// Save file names include the .json extension, unlike the config names above.
    /// </summary>
    public const string SpecialProp_Save_File_Name = "SpecialProp.json";
    public const string GameOther_Save_File_Name = "GameOther.json";
    public const string Badge_Save_File_Name = "Badge.json";
    public const string Career_Save_File_Name = "Career.json";
    public const string Email_Save_File_Name = "Email.json";
    public const string Pack_Save_File_Name = "Pack.json";
    public const string DailyTask_Save_File_Name = "DailyTask.json";
    public const string DailyTaskBox_Save_File_Name = "DailyTaskBox.json";
    public const string Land7Day_Save_File_Name = "Land7Day.json";
    public const string Plane_Save_File_Name = "Plane.json";
    public const string Task_Save_File_Name = "Task.json";
    public const string AchGrade_Save_File_Name = "AchGrade.json";
    public const string Ach_Save_File_Name = "Ach.json";
    public const string SupplyBox_Save_File_Name = "SupplyBox.json";




    /// <summary>
    /// This is static rather than const, so it can be reassigned at run time. ConfigData reads it
    /// on every load, so a change made before Init redirects all table reads.
    /// </summary>
    public static string Config_Path = "Data/";
    /// <summary>
    /// Computed once when the class is first initialized, from Unity's persistent data path plus a
    /// Save subfolder ending in a slash.
    /// </summary>
    public static string Save_Path =Application.persistentDataPath+"/Save/";
}
