/*
 * A tuning panel that shows and saves player, weapon and body-part mass settings stored as
 * PlayerPrefs floats. OnEnable fills each InputField from its key and falls back to a built-in
 * default when the key is missing. SetAssetInfo parses the general fields, rescales the scene
 * object named "Player" and saves the values; SetPlayerAsset saves the thirteen mass fields and
 * then calls SetPartMass on the Player component. The two save methods write separate sets of
 * keys, so each covers only its own group of fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetAsset : MonoBehaviour
{
    public InputField PlayerSize;
    public InputField PlayerSpeed;
    public InputField PlayerHealth;
    public InputField WeaponSize;
    public InputField WeaponVerIntervals;
    public InputField WeaponHorIntervals;
    public InputField HorMoveSpeed;
    public InputField VerMoveSpeed;

    /// <summary>
    /// Header only draws a separator label in the Inspector above the mass fields.
    /// </summary>
    [Header("--------------------")]
    public InputField HeadMass;
    public InputField BodyMass;
    public InputField HipMass;
    public InputField LeftArm1Mass;
    public InputField LeftArm2Mass;
    public InputField RightArm1Mass;
    public InputField RightArm2Mass;
    public InputField LeftThighMass;
    public InputField LeftCalfMass;
    public InputField LeftFootMass;
    public InputField RightThighMass;
    public InputField RightCalfMass;
    public InputField RightFootMass;

    // Start is called before the first frame update
    void Start()
    {    
    }

    // Update is called once per frame
    void Update()
    {        
    }

    void OnEnable()
    {
        // Values are shown through float.ToString and read back through float.Parse, and both use
        // the current culture, so the decimal separator shown matches what float.Parse expects.
        PlayerSize.text = PlayerPrefs.GetFloat("PlayerSize", 1f).ToString();
        PlayerSpeed.text = PlayerPrefs.GetFloat("PlayerSpeed", 2000).ToString();
        PlayerHealth.text = PlayerPrefs.GetFloat("PlayerHealth", 300).ToString();
        WeaponSize.text = PlayerPrefs.GetFloat("WeaponSize", 1.5f).ToString();
        WeaponVerIntervals.text = PlayerPrefs.GetFloat("WeaponVerIntervals", 1f).ToString();
        WeaponHorIntervals.text = PlayerPrefs.GetFloat("WeaponHorIntervals", 5f).ToString();
        HorMoveSpeed.text = PlayerPrefs.GetFloat("HorMoveSpeed", 15).ToString();
        VerMoveSpeed.text = PlayerPrefs.GetFloat("VerMoveSpeed", 15).ToString();
        print(27.24503f);


        //查询质量
        HeadMass.text = PlayerPrefs.GetFloat("HeadMass", 4.861394f).ToString();
        // These default masses apply only while a key has never been saved; once SetPlayerAsset
        // has run, the stored values are used.
        BodyMass.text = PlayerPrefs.GetFloat("BodyMass", 6.07605f).ToString();
        HipMass.text = PlayerPrefs.GetFloat("HipMass", 4.738449f).ToString();
        LeftArm1Mass.text = PlayerPrefs.GetFloat("LeftArm1Mass", 1.254301f).ToString();
        LeftArm2Mass.text = PlayerPrefs.GetFloat("LeftArm2Mass", 1.254301f).ToString();
        RightArm1Mass.text = PlayerPrefs.GetFloat("RightArm1Mass", 1.254301f).ToString();
        RightArm2Mass.text = PlayerPrefs.GetFloat("RightArm2Mass", 1.254301f).ToString();
        LeftThighMass.text = PlayerPrefs.GetFloat("LeftThighMass", 1.379274f).ToString();
        LeftCalfMass.text = PlayerPrefs.GetFloat("LeftCalfMass", 1.379274f).ToString();
        LeftFootMass.text = PlayerPrefs.GetFloat("LeftFootMass", 0.5174183f).ToString();
        RightThighMass.text = PlayerPrefs.GetFloat("RightThighMass", 1.379274f).ToString();
        RightCalfMass.text = PlayerPrefs.GetFloat("RightCalfMass", 1.379274f).ToString();
        RightFootMass.text = PlayerPrefs.GetFloat("RightFootMass", 0.5174183f).ToString();
    }

    public void SetAssetInfo()
    {
        Debug.Log("存储");
        //1.修改玩家大小
        GameObject.Find("Player").transform.localScale = new Vector3(float.Parse(PlayerSize.text), float.Parse(PlayerSize.text), 1f);

        // The scale set above uses PlayerSize for x and y and keeps z at 1; GameObject.Find needs
        // an active object named "Player". float.Parse throws FormatException on empty or
        // non-numeric text, which stops the method before PlayerPrefs.Save.
        PlayerPrefs.SetFloat("PlayerSize", float.Parse(PlayerSize.text));
        PlayerPrefs.SetFloat("PlayerSpeed", float.Parse(PlayerSpeed.text));
        PlayerPrefs.SetFloat("PlayerHealth", float.Parse(PlayerHealth.text));

        //2.武器设置
        PlayerPrefs.SetFloat("WeaponSize", float.Parse(WeaponSize.text));
        PlayerPrefs.SetFloat("WeaponVerIntervals", float.Parse(WeaponVerIntervals.text));
        PlayerPrefs.SetFloat("WeaponHorIntervals", float.Parse(WeaponHorIntervals.text));

        // The two move speeds are only stored; nothing in this method applies them to a live
        // object.
        PlayerPrefs.SetFloat("HorMoveSpeed", float.Parse(HorMoveSpeed.text));
        PlayerPrefs.SetFloat("VerMoveSpeed", float.Parse(VerMoveSpeed.text));

        PlayerPrefs.Save();
    }

    public void SetPlayerAsset()
    {
        Debug.Log("存储角色数据");
        //设置玩家质量
        PlayerPrefs.SetFloat("HeadMass", float.Parse(HeadMass.text));
        PlayerPrefs.SetFloat("BodyMass", float.Parse(BodyMass.text));
        PlayerPrefs.SetFloat("HipMass", float.Parse(HipMass.text));
        PlayerPrefs.SetFloat("LeftArm1Mass", float.Parse(LeftArm1Mass.text));
        PlayerPrefs.SetFloat("LeftArm2Mass", float.Parse(LeftArm2Mass.text));
        PlayerPrefs.SetFloat("RightArm1Mass", float.Parse(RightArm1Mass.text));
        PlayerPrefs.SetFloat("RightArm2Mass", float.Parse(RightArm2Mass.text));
        PlayerPrefs.SetFloat("LeftThighMass", float.Parse(LeftThighMass.text));
        PlayerPrefs.SetFloat("LeftCalfMass", float.Parse(LeftCalfMass.text));
        PlayerPrefs.SetFloat("LeftFootMass", float.Parse(LeftFootMass.text));
        PlayerPrefs.SetFloat("RightThighMass", float.Parse(RightThighMass.text));
        PlayerPrefs.SetFloat("RightCalfMass", float.Parse(RightCalfMass.text));
        PlayerPrefs.SetFloat("RightFootMass", float.Parse(RightFootMass.text));

        // Save runs before SetPartMass, so the new masses are already written to disk when the
        // Player component is called.
        PlayerPrefs.Save();

        // GameObject.Find needs an active object named "Player" that carries a Player component.
        GameObject.Find("Player").GetComponent<Player>().SetPartMass();
    }
}
