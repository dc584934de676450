/*
 * Holds one level's number, experience threshold and name, and orders itself against
 * ExperienceLevel entries by Experience.
 */
using System;

/// <summary>
/// Compares against ExperienceLevel rather than against another TelnenexGameLevelExp.
/// </summary>
public class TelnenexGameLevelExp : IComparable<ExperienceLevel>
{
    private int _level;           
    private int _experience;      
    private string _levelName;

    /// <summary>
    /// Stores the three values as given, with no checks.
    /// </summary>
    public TelnenexGameLevelExp
        (
            int level,
            int experience,
            string levelName
        )
    {
        _level          = level;            
        _experience     = experience;       
        _levelName      = levelName;        
    }

    /// <summary>
    /// Returns 1 only when this Experience is strictly greater and -1 otherwise, so equal values
    /// never give 0; a null obj throws NullReferenceException.
    /// </summary>
    public int CompareTo(ExperienceLevel obj)
    {
        if (this.Experience > obj.Experience)
        {
            return 1;
        }
        return -1;
    }
       
    /// <summary>
    /// 等级
    /// </summary>
    public int Level
    {
        get
        {
            return _level;
        }
        set
        {
            _level = value;
        }
    }
    
    /// <summary>
    /// 经验
    /// </summary>
    public int Experience
    {
        get
        {
            return _experience;
        }
        set
        {
            _experience = value;
        }
    }
    
    /// <summary>
    /// 等级名
    /// </summary>
    public string LevelName
    {
        get
        {
            return _levelName;
        }
        set
        {
            _levelName = value;
        }
    }
    
}
