/*
 * Static header titles that UISence picks by navigation state, plus an email notice string; the
 * fields are public and not readonly, so any code can replace them.
 */
using System;
using UnityEngine;

/// <summary>
/// 统一管理界面上方的显示文字
/// </summary>
public class UIString : MonoBehaviour
{
    public static String AIName = "AI 设 置";
    public static String LvName = "关   卡";
    public static String MapName = "地   图";
    public static String PreName = "装   备";
    public static String GoldName = "金 币 商 场";
    public static String LuckName = "抽   奖";
    public static String ShopName = "商   城";
    public static String emailUp = "邮件可保存100封，邮件最多保存30天！";
}
