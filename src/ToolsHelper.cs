/*
 * Static helpers that parse a hex color string into a Color, find filter words in text while
 * tolerating inserted characters, check network reachability, and read the local clock in whole
 * seconds.
 */
using System;
using UnityEngine;


public class ToolsHelper
{
    /// <summary>  
    /// 颜色转换  FFFFFF.FF
    /// </summary>  
    /// <param name="value"></param>  
    /// <returns></returns>  
    public static Color Color16ToRGBA(string value)
    {
        // Character 0 is skipped (a leading '#' or similar), then four two-digit hex pairs give r,
        // g, b and a, so at least nine characters are needed. For example, "#FF8000FF" gives r 1,
        // g 128/255 (about 0.502), b 0 and a 1. The base-16 conversion accepts the 0x prefix.
        return new Color()
        {
            r = Convert.ToInt32("0x" + value.Substring(1, 2), 16) / 255f,
            g = Convert.ToInt32("0x" + value.Substring(3, 2), 16) / 255f,
            b = Convert.ToInt32("0x" + value.Substring(5, 2), 16) / 255f,
            a = Convert.ToInt32("0x" + value.Substring(7, 2), 16) / 255f
        };
    }

    //过滤词
    //
    //参数说明： content：需要过滤词的文本
    //filter_str：过滤掉的词，这个词必须是用空格分隔，例如：1、您 好，这两个词不是等于 您好
    //filter_deep：被过滤的词中添加多少个字母可以不被过滤，默认1，不能小于1
    //check_only：只检测文本是否有过滤词 默认false
    //bTrim：是否去掉前后空格 默认false
    //replace_str：替换过滤词的词；默认 * ，
    //
    public static bool FilterWord(string content, string[] filter_str, int filter_deep = 1, bool check_only = false, bool bTrim = false,
        string replace_str = "*")
    {
        string ret_content = content;//返回内容
        if (bTrim == true)
            ret_content = ret_content.Trim();

        if (filter_str == null)
            return false;

        bool bResult = false;
        foreach (string filterWord in filter_str)
        {
            // Removing replace_str from each word keeps a word from matching text that has already
            // been masked; a word left empty is skipped.
            string word = filterWord.Replace(replace_str, string.Empty);
            if (word.Length == 0)
                continue;

            bool bfind = true;
            // Matches the word's characters in order, case-insensitively, allowing up to
            // filter_deep other characters between neighbors. It then masks the match and scans
            // again from the start for the next one.
            while (bfind)
            {
                int startpos = -1;
                int nowpos = -1;
                int i = 0;
                while (i < word.Length)
                {
                    string sub_word = word.Substring(i, 1);
                    if (sub_word == replace_str)
                    {
                    }
                    else
                    {
                        // Once the previous match sits on the last character, no later character
                        // can follow it, so the word cannot be completed.
                        if ((nowpos + 1) >= ret_content.Length)
                        {
                            bfind = false;
                            break;
                        }

                        int pos = ret_content.IndexOf(sub_word, nowpos + 1, StringComparison.OrdinalIgnoreCase);
                        if (pos == -1)
                        {
                            bfind = false;
                            break;
                        }
                        // With filter_deep 1, word "abc" and text "axbc", a is found at 0, b at 2
                        // (a gap of 2 is allowed) and c at 3, so positions 0 to 3 become "****".
                        // In "axxbc", b sits 3 after a, so the try restarts.
                        if (i > 0)
                        {
                            // Too far apart: the search starts again just after this try's first
                            // letter, so a later occurrence is still found.
                            if ((pos - nowpos) > (filter_deep + 1))
                            {
                                nowpos = startpos;
                                startpos = -1;
                                i = 0;
                                continue;
                            }
                        }

                        nowpos = pos;
                        if (startpos == -1)
                            startpos = pos;
                        i++;
                    }
                }

                if (bfind)
                {
                    //只检测有或者没有要过滤词
                    if (check_only)
                    {
                        return true;
                    }

                    bResult = true;

                    string str_begin = ret_content.Substring(0, startpos);
                    // One replace_str is added per masked character, so a single-character
                    // replace_str keeps the text's length.
                    for (int j = startpos; j <= nowpos; j++)
                    {
                        str_begin += replace_str;
                    }
                    string str_end = ret_content.Substring(nowpos + 1);
                    ret_content = str_begin + str_end;
                }
            }
        }

        return bResult;

    }


    /// <summary>
    /// 获取现在网络状态
    /// </summary>
    /// <returns></returns>
    public static bool GetNetStatus()
    {
        // Any reachability other than NotReachable, whether carrier data or a local network,
        // counts as online.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// 获取系统时间：转换为时间戳
    /// </summary>
    /// <returns></returns>
    public static Int64 GetSystemTimeForSecond()
    {
        // Whole seconds counted from DateTime.MinValue in local time, so this is not a Unix
        // timestamp.
        return DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
    }

}
