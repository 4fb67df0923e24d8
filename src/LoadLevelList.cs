/*
 * Fills the level select scroll list with one button per level when the scene wakes. StaticParams
 * picks the mode. Built-in packs get a fixed list, coloured and locked by the pack's saved
 * progress, and own levels get one button per file in the persistent data folder. Awake runs its
 * three steps in this order because building the buttons needs the colours and the completed count
 * chosen first.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadLevelList : MonoBehaviour
{


    public GameObject PackNumber;
    public GameObject OurLevelGear;
    public GameObject ButtonPrefab;
    public GameObject ButtonsContainer;
    public GameObject ScrollingContent;

    public Color Pack1EnabledLevel;
    public Color Pack1DisabledLevel;
    public Color Pack1CompletedLevel;

    public Color Pack2EnabledLevel;
    public Color Pack2DisabledLevel;
    public Color Pack2CompletedLevel;

    public Color Pack3EnabledLevel;
    public Color Pack3DisabledLevel;
    public Color Pack3CompletedLevel;

	public Color OwnPackEnabledLevel;
	  
    private int CompletedLevelNumber;



    public int ButtonHeight;




    private Color EnabledLevelColor;
    private Color DisabledLevelColor;
    private Color CompletedLevelColor;

    /// <summary>
    /// Built-in buttons run from 1 to LevelCount - 1, so 101 gives levels 1 to 100.
    /// </summary>
    private int LevelCount=101;
        
    void Awake()
    {
        SetCurrentPackColors();
        LoadComletedLevelNumber();
        BuildLevelList();
    }

    private void LoadComletedLevelNumber()
    {
        // The key is per pack, e.g. CompletedLevelNumber2 for pack 2; a missing key reads as 0,
        // which leaves only level 1 open.
        string PackLevel = "CompletedLevelNumber" + StaticParams.SelectedPack;
        CompletedLevelNumber = PlayerPrefs.GetInt(PackLevel);
    }

    private void SetCurrentPackColors()
    {
        // Packs 1 to 3 each pick a colour set; own levels use SelectedPack 0, which matches none
        // of them, and only EnabledLevelColor is set for that case below.
        if (StaticParams.SelectedPack == 1)
        {
            EnabledLevelColor = Pack1EnabledLevel;
            DisabledLevelColor = Pack1DisabledLevel;
            CompletedLevelColor = Pack1CompletedLevel;

        
      }

        if (StaticParams.SelectedPack == 2)
        {
            EnabledLevelColor = Pack2EnabledLevel;
            DisabledLevelColor = Pack2DisabledLevel;
            CompletedLevelColor = Pack2CompletedLevel;

        }

        if (StaticParams.SelectedPack == 3)
        {
            EnabledLevelColor = Pack3EnabledLevel;
            DisabledLevelColor = Pack3DisabledLevel;
            CompletedLevelColor = Pack3CompletedLevel;
        }
		
		if(StaticParams.CurrentLevelListType==LevelListType.OwnLevels)
		{
			EnabledLevelColor=OwnPackEnabledLevel;
		}
		
		// Built-in lists show the pack number in the completed colour; own lists hide it and show
		// the gear instead.
		if(StaticParams.CurrentLevelListType==LevelListType.BuildInLevels)
		{
			PackNumber.GetComponent<Text>().text=StaticParams.SelectedPack.ToString();
			PackNumber.GetComponent<Text>().color=CompletedLevelColor;
		}
		
		if(StaticParams.CurrentLevelListType==LevelListType.OwnLevels)
		{
			PackNumber.SetActive(false);
			OurLevelGear.SetActive(true);
		}
    }

    private void BuildLevelList()
    {
        if(StaticParams.CurrentLevelListType==LevelListType.BuildInLevels)
        {
        BuildInternalLevelList();
		}
		
		if(StaticParams.CurrentLevelListType==LevelListType.OwnLevels)
		{
		BuildOwnLevelList();
		}
    }

	private void BuildOwnLevelList()
	{
		// Every file in the persistent data folder counts as one own level.
		int HowMany=CountSaveLevels();
		// The content is the buttons' height plus 518 units, then moved down by half its height
		// less 960; with ButtonHeight 100 and 3 files the height is 818 and y becomes 551.
		ScrollingContent.GetComponent<RectTransform>().sizeDelta=new Vector2(700,ButtonHeight*HowMany+518);
        ButtonsContainer.GetComponent<RectTransform>().sizeDelta=new Vector2(700,ButtonHeight*HowMany);
        ScrollingContent.GetComponent<RectTransform>().localPosition = new Vector3(0, -((ScrollingContent.GetComponent<RectTransform>().sizeDelta.y / 2)-960), 0);
		
		string[] f=System.IO.Directory.GetFiles(Application.persistentDataPath + "/");
		
		for (int i = 0; i < HowMany; i++)
		{
        GameObject ButtonObject=Instantiate(ButtonPrefab);
       ButtonObject.transform.SetParent(ButtonsContainer.transform,false);
       // The button's level number is the file's index i in this listing; SelectLevelDeleteLevel
       // uses it to index its own listing, so both must list the files in the same order.
       ButtonObject.transform.Find("Button").GetComponent<SelectlevelButton>().SetupButton(ButtonStates.Our,System.IO.Path.GetFileNameWithoutExtension(f[i]),EnabledLevelColor,i);   
		}
	
	}

    private void BuildInternalLevelList()
    { 
        ScrollingContent.GetComponent<RectTransform>().sizeDelta=new Vector2(700,ButtonHeight*LevelCount+518);
        ButtonsContainer.GetComponent<RectTransform>().sizeDelta=new Vector2(700,ButtonHeight*LevelCount);
        ScrollingContent.GetComponent<RectTransform>().localPosition = new Vector3(0, -((ScrollingContent.GetComponent<RectTransform>().sizeDelta.y / 2)-960), 0);

        for (int i = 1; i < LevelCount; i++)
        {
            GameObject ButtonObject=Instantiate(ButtonPrefab);
         ButtonObject.transform.SetParent(ButtonsContainer.transform,false);
            // With CompletedLevelNumber 3, levels 1 to 3 are completed, level 4 is open and levels
            // 5 onward are closed; the three tests never overlap, so each button is set up once.
            if(i<=CompletedLevelNumber)
{
    ButtonObject.transform.Find("Button").GetComponent<SelectlevelButton>().SetupButton(ButtonStates.Completed,Localisation.GetString("level") +" "+ (i).ToString(),CompletedLevelColor,i);

}              

            if(i==CompletedLevelNumber+1)
{
  ButtonObject.transform.Find("Button").GetComponent<SelectlevelButton>().SetupButton(ButtonStates.Opened,Localisation.GetString("level") +" "+ (i).ToString(),EnabledLevelColor,i);
}
            if(i>CompletedLevelNumber+1)
            {
    ButtonObject.transform.Find("Button").GetComponent<SelectlevelButton>().SetupButton(ButtonStates.Closed,Localisation.GetString("level") +" "+ (i).ToString(),DisabledLevelColor,i);

}  
}
    }

	public int CountSaveLevels()
    {
        return System.IO.Directory.GetFiles(Application.persistentDataPath + "/").Length;
    }
}
