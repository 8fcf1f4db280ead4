using UnityEngine;

/// <summary>
/// PlayerPrefs keys. Changing a value orphans progress already saved under the old key. Over and
/// First carry no prefix, unlike the others.
/// </summary>
public class PersonData
{

    /// <summary>
    /// 读取到json文件的最大章节ID
    /// </summary>
    public const string maxJsonId = "ZTSSXS10maxJsonId";

    /// <summary>
    /// 读取到json文件的最大主题ID
    /// </summary>
    public const string maxStageId = "ZTSSXS10maxStageId";

    /// <summary>
    /// 读取到json文件的最大谜题ID
    /// </summary>
    public const string maxSectionId = "ZTSSXS10maxSectionId";

    /// <summary>
    /// 当前的章节ID
    /// </summary>
    public const string CurrentJsonId = "ZTSSXS10JsonId";

    /// <summary>
    /// 当前的主题ID
    /// </summary>
    public const string CurrentStageId = "ZTSSXS10StageId";

    /// <summary>
    /// 当前的谜题ID
    /// </summary>
    public const string CurrentSectionId = "ZTSSXS10SectionId";
    /// <summary>
    /// 是否付费
    /// </summary>
    public const string isBuy = "ZTSSXS10isBuy";
    public const string isShow = "ZTSSXS10isShow";
    public const string lastMaxStageId = "ZTSSXS10astMaxStageId";
    public const string lastMaxSectionId = "ZTSSXS10lastMaxSectionId";
    public const string Over = "Over";
    public const string First = "First";
}
