using UnityEngine;

/// <summary>
/// Slider,Ami(这个Ami表示的是UI界面小车),带弧度展示
/// slider的消息脚本
///   拖动Ami时，背景表面修改控制
/// 有两种属性，位置极点、材质及效果
/// </summary>
public class SliderAmi : MonoBehaviour
{
    float per;//y位置所占比例
    float perCamere;

    float x;//x变化数
    Vector3 vec;//保存上一帧的位置信息


    float yLength;//AmiPanel界面Height
    float zRot;//游戏AmiPanel界面Rotata StartValue Height

    // Use this for initialization
    void Start()
    {
        // The travel range and tilt scale with the screen height factor, so the arc keeps its
        // shape at any resolution.
        this.yLength = 155.0f * AdjustGui.yScale;
        this.zRot = 42.0f * AdjustGui.yScale;
        this.vec = this.transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // This runs only when something else has moved the thumb. The method then writes the
        // position back and caches it, so it does not fire again on its own change.
        if (this.vec != this.transform.localPosition)//每次位置发生变化
        {
            this.SliderThumbTrack();
        }
    }

    void SliderThumbTrack()
    {
        per = transform.localPosition.y / this.yLength;
        // perCamere is computed here but not read in this class.
        perCamere = (-transform.localPosition.y + this.yLength) / (this.yLength * 2);
        // The tilt depends on the y fraction. At the top (per 1) it is 4 degrees, and at the
        // center (per 0) it is 4 − zRot.
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, 4 - (1 - per) * this.zRot));
        // x follows a downward parabola in local y, offset by 140, which keeps the thumb on an
        // arc.
        x = -0.00260145f * this.transform.localPosition.y * this.transform.localPosition.y - 0.016129f * this.transform.localPosition.y + 140;

        this.transform.localPosition = new Vector3(x, transform.localPosition.y, 0);
        this.vec = this.transform.localPosition;
    }
}
