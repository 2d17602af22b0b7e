/// <summary>
/// Every sound of the game; each has a clip of the same name under Resources/Sounds.
/// </summary>
public enum AudioSoundType
{
    None,
    click,
    bg,
    Sound_Clear,
    Sound_Lose,
    goods_get,
    goods_use,
    girl_canjiao_a,
    girl_e,
    girl_tanqi,
    heihei,
    faguang,
    kaiche,
    qiaoqiang,
    paobu,
    toubi,
    chuanglian,
    yao,
    shui2,
}
