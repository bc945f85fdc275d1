/*
 * Runs the main menu: Start seeds PlayerPrefs once per install with starting balances,
 * hardware-based graphics presets and an owned item 7, then kontrol copies the stored settings
 * into the dropdowns and toggles. Each *_change handler reads its control and writes the value
 * back to PlayerPrefs, which persist across sessions. The shop needs a set order: urun_sec stores
 * the chosen index in temp_urun_no and shows price, preview and panels, then Satin_al or
 * Satin_al_gold charge for that index and call VarsayilanYap to make it the one selected item of
 * its group.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Mainmenu : MonoBehaviour {
	
	public GameObject login_menu;
	public GameObject Ana_menu;
	public GameObject admin_mesaj_panel;
	/// <summary>
	/// Read once in Start, so Resolution_change always scales from the start-up size instead of
	/// from a size it already reduced; for example 1920x1080 at option 2 gives 480x270 every time.
	/// </summary>
	private int width,height;
	public Text isim_kullanimda;
	public Text kadi;
	public GameObject login_button;

	public GameObject kalite;
	public GameObject resolution;
	public GameObject camera_distance;
	public GameObject anti_aliasing;
	public GameObject shader;
	public GameObject water;
	public GameObject display_pingg;
	public GameObject sync;
	public GameObject grass;
	public GameObject shadow;

	public GameObject satin_al_panel;
	public Text urun_fiyat;
	public Text urun_fiyat_gold;
	/// <summary>
	/// Indexed by item number; each element must carry a Specifications component, which supplies
	/// the money and gold prices and the onlyGold flag.
	/// </summary>
	public GameObject [] urun;
	/// <summary>
	/// Preview objects indexed by item number; UrunSecimiAcmaKapamalar only indexes it for numbers
	/// below 24.
	/// </summary>
	public GameObject [] urun_gercek;
	
	/// <summary>
	/// Set by urun_sec and read by both purchase methods and VarsayilanYap; until urun_sec runs it
	/// is 0, which matches the item 0 price Start shows.
	/// </summary>
	int temp_urun_no;

	public GameObject adam;
	public GameObject parasutContainer;
	public GameObject dovmeler;
	public GameObject adamVucut;
	
	public GameObject Satin_alma_basarili;
	public GameObject Satin_alma_basarisiz;
	
	public GameObject varsayilanPaneli;
	
	public GameObject panel_Chat;
	public GameObject panel_Friends;
	
	public void Exit ()
	{
		Application.Quit();
	}

	void Start ()
	{
		
		// Runs on every start and picks KarakterShader from the graphics API: 0 on OpenGLES2, 1 on
		// OpenGLES3; any other API leaves the stored value as it was.
		if(SystemInfo.graphicsDeviceType == UnityEngine.Rendering.GraphicsDeviceType.OpenGLES2)
		{
			PlayerPrefs.SetInt("KarakterShader", 0);
			
		}
		
		else if(SystemInfo.graphicsDeviceType == UnityEngine.Rendering.GraphicsDeviceType.OpenGLES3)
		{
			PlayerPrefs.SetInt("KarakterShader", 1);

		}
		
		// An unset "ilk" reads as 0, so this block runs only until it writes 1, which makes it a
		// one-time setup per install.
		if(PlayerPrefs.GetInt("ilk") == 0)
		{
		PlayerPrefs.SetInt("Money", 10000);
		PlayerPrefs.SetInt("Gold", 1);
		PlayerPrefs.SetInt("ilk", 1);
		
	// Picks a preset from the hardware. Example: 4 cores, 2048 MB RAM, 512 MB VRAM and 2000 MHz
	// gives Kalite 3, Grass 1, Camera_distance 2, Shadow 1. With a single core nothing is written,
	// so Kalite stays at its default of 0.
	if(SystemInfo.processorCount > 1)
	{
		
		if(SystemInfo.processorCount > 2)
		{
			
			if(SystemInfo.systemMemorySize > 1500)
			{
				if(SystemInfo.graphicsMemorySize > 100 && SystemInfo.processorFrequency > 1800)
				{
					PlayerPrefs.SetInt("Kalite", 3);
					PlayerPrefs.SetInt("Grass", 1);
					PlayerPrefs.SetInt("Camera_distance", 2);
					PlayerPrefs.SetInt("Shadow", 1);					
				}
				else
				{
					PlayerPrefs.SetInt("Kalite", 1);
					PlayerPrefs.SetInt("Camera_distance", 1);
				}
			}
			else
			{
				PlayerPrefs.SetInt("Kalite", 0);
				PlayerPrefs.SetInt("Resolution", 1);
			}
		}
		else
		{
			// Exactly two cores: the top preset needs more than 1500 MB of RAM and 1300 MHz, which
			// is a lower clock bar than the one for three or more cores.
			if(SystemInfo.systemMemorySize > 1500 && SystemInfo.processorFrequency > 1300)
			{
				PlayerPrefs.SetInt("Kalite", 3);
				PlayerPrefs.SetInt("Grass", 1);
				PlayerPrefs.SetInt("Camera_distance", 2);
				PlayerPrefs.SetInt("Shadow", 1);	
			}
			else
			{
				PlayerPrefs.SetInt("Kalite", 0);
				PlayerPrefs.SetInt("Resolution", 1);
			}
		}
		
		}
		// Inside the first-run block, so the owned item 7 is granted only once and is not
		// reapplied over a later choice.
		ParasutDefault();
		}
		// Shows item 0's prices because temp_urun_no starts at 0; urun therefore needs at least
		// one element.
		varsayilanPaneli.SetActive(false);
		urun_fiyat.text = urun[0].GetComponent<Specifications>().money.ToString();
		urun_fiyat_gold.text = urun[0].GetComponent<Specifications>().gold.ToString()+" Gold";
		
		width=Screen.width;
		height=Screen.height;
		// Called after width and height are stored, and after the first-run presets, so the
		// controls show the values just seeded.
		kontrol();
	}
	/// <summary>
	/// Maps Kalite to the physics step: 3 and 2 give 0.02 s (50 steps per second), 1 and 0 give
	/// 0.03 s (about 33); any other value leaves fixedDeltaTime unchanged.
	/// </summary>
	void kalitegorefixedtime()
	{
		if(PlayerPrefs.GetInt("Kalite")==3)
		{
			Time.fixedDeltaTime = 0.02f;
		}
		else if(PlayerPrefs.GetInt("Kalite")==2)
		{
			Time.fixedDeltaTime = 0.02f;
		}
		else if(PlayerPrefs.GetInt("Kalite")==1)
		{
			Time.fixedDeltaTime = 0.03f;
		}
		else if(PlayerPrefs.GetInt("Kalite")==0)
		{
			Time.fixedDeltaTime = 0.03f;
		}
		
	}
	
	/// <summary>
	/// Writes the same keys that a purchase of item 7 followed by VarsayilanYap would write: owned,
	/// selected in its group, and ParasutMat 7.
	/// </summary>
	void ParasutDefault()
	{
		PlayerPrefs.SetInt("Urun7", 1);
		PlayerPrefs.SetInt("VarsayilanParasut7", 1);
		PlayerPrefs.SetInt("ParasutMat", 7);

	}

	/// <summary>
	/// For each setting, only the listed values update the control; any other stored value leaves
	/// the control as it is. Besides the UI, it applies two settings directly: Kalite to
	/// QualitySettings and Sync to the target frame rate.
	/// </summary>
	public void kontrol()
	{
	if(PlayerPrefs.GetInt("Kalite")==0)
	{
		QualitySettings.SetQualityLevel(0);
		kalite.GetComponent<Dropdown>().value = 0;
	}
	else if(PlayerPrefs.GetInt("Kalite")==1)
	{
		QualitySettings.SetQualityLevel(1);
		kalite.GetComponent<Dropdown>().value = 1;
	}
	else if(PlayerPrefs.GetInt("Kalite")==2)
	{
		QualitySettings.SetQualityLevel(2);
		kalite.GetComponent<Dropdown>().value = 2;
	}
		else if(PlayerPrefs.GetInt("Kalite")==3)
	{
		QualitySettings.SetQualityLevel(3);
		kalite.GetComponent<Dropdown>().value = 3;
	}
	if(PlayerPrefs.GetInt("Resolution")==0)
	{
		resolution.GetComponent<Dropdown>().value = 0;
		
	}
	if(PlayerPrefs.GetInt("Resolution")==1)
	{
		resolution.GetComponent<Dropdown>().value = 1;
	}
	if(PlayerPrefs.GetInt("Resolution")==2)
	{
		resolution.GetComponent<Dropdown>().value = 2;
	}
	
	if(PlayerPrefs.GetInt("Anti_aliasing")==0)
	{
		anti_aliasing.GetComponent<Dropdown>().value = 0;
	}
	else if(PlayerPrefs.GetInt("Anti_aliasing")==1)
	{
		anti_aliasing.GetComponent<Dropdown>().value = 1;
	}
	else if(PlayerPrefs.GetInt("Anti_aliasing")==2)
	{
		anti_aliasing.GetComponent<Dropdown>().value = 2;
	}
	else if(PlayerPrefs.GetInt("Anti_aliasing")==3)
	{
		anti_aliasing.GetComponent<Dropdown>().value = 3;
	}
	if(PlayerPrefs.GetInt("Camera_distance")==0)
	{
		camera_distance.GetComponent<Dropdown>().value = 0;
		
	}
	if(PlayerPrefs.GetInt("Camera_distance")==1)
	{
		camera_distance.GetComponent<Dropdown>().value = 1;
	}
	if(PlayerPrefs.GetInt("Camera_distance")==2)
	{
		camera_distance.GetComponent<Dropdown>().value = 2;
	}
	if(PlayerPrefs.GetInt("Shader_detail")==0)
	{
		shader.GetComponent<Dropdown>().value = 0;
		
	}
	if(PlayerPrefs.GetInt("Shader_detail")==1)
	{
		shader.GetComponent<Dropdown>().value = 1;
	}
	if(PlayerPrefs.GetInt("Water_quality")==0)
	{
		water.GetComponent<Dropdown>().value = 0;
		
	}
	if(PlayerPrefs.GetInt("Water_quality")==1)
	{
		water.GetComponent<Dropdown>().value = 1;
	}
	
	// Sync 1 caps rendering at 30 fps; Sync 0 sets -1, the platform default rate.
	if(PlayerPrefs.GetInt("Sync") ==0)
	   {
		sync.GetComponent<Toggle>().isOn = false;
		Application.targetFrameRate = -1;
		
		
	   }
	if(PlayerPrefs.GetInt("Sync") ==1)
	   {
		sync.GetComponent<Toggle>().isOn = true;
		Application.targetFrameRate = 30;
	   }
	   
	   if(PlayerPrefs.GetInt("Ping") ==0)
	   {
		 display_pingg.GetComponent<Toggle>().isOn = false;
		 
	   }
	if(PlayerPrefs.GetInt("Ping") ==1)
	   {
		 display_pingg.GetComponent<Toggle>().isOn = true;
	   }
	   if(PlayerPrefs.GetInt("Grass") ==0)
	   {
		 grass.GetComponent<Toggle>().isOn = false;
		 
	   }
	if(PlayerPrefs.GetInt("Grass") ==1)
	   {
		 grass.GetComponent<Toggle>().isOn = true;
	   }
	   if(PlayerPrefs.GetInt("Shadow") ==0)
	   {
		 shadow.GetComponent<Toggle>().isOn = false;
		 
	   }
	if(PlayerPrefs.GetInt("Shadow") ==1)
	   {
		 shadow.GetComponent<Toggle>().isOn = true;
	   }
	}
	void Update() {
	  // Copied every frame, so the label shows any later change to Username without a separate
	  // refresh.
	  kadi.text = PlayerPrefs.GetString("Username");

	}
	

	public void Login(){
		// Disabled before the request is sent through the kayit component on this object, so
		// repeated taps cannot send more than one. The result comes back through login_success or
		// Login_failed.
		login_button.GetComponent<Button>().enabled = false;
		transform.GetComponent<kayit>().mesajj_gonder();
	}
	public void login_success(){
		login_menu.SetActive(false);
		Ana_menu.SetActive(true);
	}
	public void Login_failed(){
		isim_kullanimda.gameObject.SetActive(true);
	}

	
	/// <summary>
	/// Each dropdown index is stored as Kalite and applied as the same QualitySettings level. Index
	/// 4 is stored without being passed to QualitySettings.
	/// </summary>
	public void Quality_change(){
		if(kalite.GetComponent<Dropdown>().value == 0)
		{
			PlayerPrefs.SetInt("Kalite", 0);
			QualitySettings.SetQualityLevel(0);
			Debug.Log("0 secildi");
		}
		if(kalite.GetComponent<Dropdown>().value == 1)
		{
			PlayerPrefs.SetInt("Kalite", 1);
			QualitySettings.SetQualityLevel(1);
			Debug.Log("1 secildi");

		}
		if(kalite.GetComponent<Dropdown>().value == 2)
		{
			PlayerPrefs.SetInt("Kalite", 2);
			QualitySettings.SetQualityLevel(2);
			Debug.Log("2 secildi");
		}
		if(kalite.GetComponent<Dropdown>().value == 3)
		{
			PlayerPrefs.SetInt("Kalite", 3);
			QualitySettings.SetQualityLevel(3);
			Debug.Log("3 secildi");
		}
		if(kalite.GetComponent<Dropdown>().value == 4)
		{
			PlayerPrefs.SetInt("Kalite", 4);
			Debug.Log("3 secildi");
		}
	}
	
	   
	/// <summary>
	/// All options run fullscreen at 60 Hz: option 0 uses the full start-up size, 1 half, 2 a
	/// quarter. Integer division truncates, so a width of 1366 at option 2 becomes 341.
	/// </summary>
	public void Resolution_change(){
		if(resolution.GetComponent<Dropdown>().value == 0)
		{

			PlayerPrefs.SetInt("Resolution", 0);
			Screen.SetResolution(width,height,true,60);
			Debug.Log("0 secildi");
		}
		if(resolution.GetComponent<Dropdown>().value == 1)
		{

			PlayerPrefs.SetInt("Resolution", 1);
			Screen.SetResolution(width/2,height/2,true,60);
			Debug.Log("1 secildi");
		}
		if(resolution.GetComponent<Dropdown>().value == 2)
		{

			PlayerPrefs.SetInt("Resolution", 2);
			Screen.SetResolution(width/4,height/4,true,60);
			Debug.Log("2 secildi");
		}
	}
	
	public void Anti_aliasing_change(){
		if(anti_aliasing.GetComponent<Dropdown>().value == 0)
		{
			PlayerPrefs.SetInt("Anti_aliasing", 0);
			Debug.Log("0 secildi");
		}
		if(anti_aliasing.GetComponent<Dropdown>().value == 1)
		{
			PlayerPrefs.SetInt("Anti_aliasing", 1);
			Debug.Log("1 secildi");

		}
		if(anti_aliasing.GetComponent<Dropdown>().value == 2)
		{
			PlayerPrefs.SetInt("Anti_aliasing", 2);
            Debug.Log("2 secildi");
		}
		if(anti_aliasing.GetComponent<Dropdown>().value == 3)
		{
			PlayerPrefs.SetInt("Anti_aliasing", 3);
			Debug.Log("3 secildi");
		}
	}
	
	/// <summary>
	/// Stores index 3 as well, but kontrol restores only 0 to 2 into the dropdown.
	/// </summary>
	public void Camera_Distance_change(){
		if(camera_distance.GetComponent<Dropdown>().value == 0)
		{

			PlayerPrefs.SetInt("Camera_distance", 0);
			Debug.Log("0 secildi");
		}
		if(camera_distance.GetComponent<Dropdown>().value == 1)
		{

			PlayerPrefs.SetInt("Camera_distance", 1);
			Debug.Log("1 secildi");
		}
		if(camera_distance.GetComponent<Dropdown>().value == 2)
		{

			PlayerPrefs.SetInt("Camera_distance", 2);
			Debug.Log("2 secildi");
		}
		if(camera_distance.GetComponent<Dropdown>().value == 3)
		{
			PlayerPrefs.SetInt("Camera_distance", 3);
			Debug.Log("3 secildi");
		}
	}
	
	public void Shader_detail_change(){
		if(shader.GetComponent<Dropdown>().value == 0)
		{

			PlayerPrefs.SetInt("Shader_detail", 0);
			Debug.Log("0 secildi");
		}
		if(shader.GetComponent<Dropdown>().value == 1)
		{

			PlayerPrefs.SetInt("Shader_detail", 1);
			Debug.Log("1 secildi");
		}
	}
	
	public void Water_quality_change(){
		if(water.GetComponent<Dropdown>().value == 0)
		{
			
			PlayerPrefs.SetInt("Water_quality", 0);
			Debug.Log("0 secildi");
		}
		if(water.GetComponent<Dropdown>().value == 1)
		{

			PlayerPrefs.SetInt("Water_quality", 1);
			Debug.Log("1 secildi");
		}
	}
	
	/// <summary>
	/// Only the pref changes here; the 30 fps cap or its removal takes effect when kontrol runs.
	/// </summary>
	public void sync_change(){
		if(sync.GetComponent<Toggle>().isOn)
		{
			PlayerPrefs.SetInt("Sync", 1);
			Debug.Log("0 secildi");
		}
		else{
			PlayerPrefs.SetInt("Sync", 0);

		}
	}
	
	public void ping_change(){
		if(display_pingg.GetComponent<Toggle>().isOn)
		{
			PlayerPrefs.SetInt("Ping", 1);
			Debug.Log("0 secildi");
		}
		else{
			PlayerPrefs.SetInt("Ping", 0);
		}
	}
	
	public void show_grass_change(){
		if(grass.GetComponent<Toggle>().isOn)
		{
			PlayerPrefs.SetInt("Grass", 1);
			Debug.Log("0 secildi");
		}
		else{
			PlayerPrefs.SetInt("Grass", 0);
		}
	}
	
	public void shadow_change(){
		if(shadow.GetComponent<Toggle>().isOn)
		{
			PlayerPrefs.SetInt("Shadow", 1);
			Debug.Log("0 secildi");
		}
		else{
			PlayerPrefs.SetInt("Shadow", 0);
		}
	}

	/// <summary>
	/// Numbers below 24 are in the parasut group: the character is hidden and that number's preview
	/// is shown. Numbers 24 to 36 are in the dovme group: the character is shown and given
	/// materiyaller[n - 24], so 30 uses index 6. Numbers above 36 change nothing.
	/// </summary>
	void UrunSecimiAcmaKapamalar()
	{
		if(temp_urun_no < 24)
		{			
			adam.SetActive(false);
			parasutContainer.SetActive(true);
			urun_gercek[temp_urun_no].SetActive(true);
		}
		else if(temp_urun_no >=24 && temp_urun_no <=36)
		{
			adam.SetActive(true);
			parasutContainer.SetActive(false);
			adamVucut.GetComponent<SkinnedMeshRenderer>().material = dovmeler.GetComponent<Dovmemateryalleri>().materiyaller[temp_urun_no-24];
		}
	}

	/// <summary>
	/// Must run before either purchase method, because they charge for the index stored here.
	/// </summary>
	public void urun_sec(int urun_no){
		temp_urun_no = urun_no;

		urun_fiyat.text = urun[temp_urun_no].GetComponent<Specifications>().money.ToString();
		urun_fiyat_gold.text = urun[temp_urun_no].GetComponent<Specifications>().gold.ToString()+" Gold";
		
		Debug.Log(temp_urun_no.ToString());
		// Every preview is hidden before UrunSecimiAcmaKapamalar runs, so only the chosen one
		// stays active.
		for( int i = 0; i < urun_gercek.Length; i++ )
		{
			urun_gercek[i].SetActive(false);
		}
		UrunSecimiAcmaKapamalar();
		
		// An item counts as owned when "Urun" plus its number is 1; ParasutDefault sets Urun7, so
		// item 7 shows as owned from the first run.
		if(PlayerPrefs.GetInt("Urun"+urun_no)==1)
		{
			satin_al_panel.SetActive(false);
			Debug.Log("temp urun  --->"+ temp_urun_no.ToString());
			if(urun_no < 24)
			{
			if(PlayerPrefs.GetInt("VarsayilanParasut"+ urun_no) == 0)
			{
				// For an owned item, varsayilanPaneli appears only when the item is not yet the
				// selected one of its group.
				varsayilanPaneli.SetActive(true);
				Debug.Log("VarsayilanParasut"+urun_no.ToString());
			}
			else
			{
				varsayilanPaneli.SetActive(false);
			}
			}
			else if(urun_no >=24 && urun_no <=36)
			{
				if(PlayerPrefs.GetInt("VarsayilanDovme"+urun_no) == 0)
			{
				Debug.Log("VarsayilanDovme"+urun_no.ToString());
				varsayilanPaneli.SetActive(true);
			}
			else
			{
				varsayilanPaneli.SetActive(false);
			}
			}
		}
		else
		{
			satin_al_panel.SetActive(true);
			// onlyGold items hide the money button, so they can only be bought with gold.
			if(urun[temp_urun_no].GetComponent<Specifications>().onlyGold == true)
			{
			satin_al_panel.GetComponent<SatinAlPanelButtonlarim>().moneyButton.SetActive(false);
			}
			else
			{
				satin_al_panel.GetComponent<SatinAlPanelButtonlarim>().moneyButton.SetActive(true);
			}
			varsayilanPaneli.SetActive(false);
		}
	}


	
	
	/// <summary>
	/// Example: Money 10000 and a price of 2500 leaves 7500, sets Urun&lt;n&gt; to 1, and
	/// VarsayilanYap makes the item selected. If the balance is too low, only the failure panel is
	/// shown and no pref is written.
	/// </summary>
	public void Satin_al(){
		int n = temp_urun_no;

		if(PlayerPrefs.GetInt("Money")>=urun[n].GetComponent<Specifications>().money){
		PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - urun[n].GetComponent<Specifications>().money);  // para eksil.
		PlayerPrefs.SetInt("Urun"+n, 1);  // satÄ±n alÄ±ndÄ±.
		Debug.Log(n.ToString());
		VarsayilanYap();
		satin_al_panel.SetActive(false);
			Satin_alma_basarili.SetActive(true);
		}
		else
		{
			Satin_alma_basarisiz.SetActive(true);
		}
	}
	
	/// <summary>
	/// Clears every flag in the item's group, then sets one for temp_urun_no, so each group keeps a
	/// single flag of 1. Example: 30 sets VarsayilanDovme30 to 1, sets the others from 24 to 36 to
	/// 0, and writes VucutMateryal 6. Numbers above 36 only hide the panel.
	/// </summary>
	public void VarsayilanYap()
	{
		if(temp_urun_no < 24)
		{

			for(int i=0; i < 24; i++)
			{
				PlayerPrefs.SetInt("VarsayilanParasut" + i ,0);
			}
			PlayerPrefs.SetInt("VarsayilanParasut" + temp_urun_no ,1);
		}
		else if(temp_urun_no >=24 && temp_urun_no <=36)
		{

			for(int i=24; i <= 36; i++)
			{
				PlayerPrefs.SetInt("VarsayilanDovme" + i ,0);
			}
			PlayerPrefs.SetInt("VarsayilanDovme" + temp_urun_no ,1);
		}
		
		
		if(temp_urun_no < 24)
		{
			PlayerPrefs.SetInt("ParasutMat", temp_urun_no);
		}
		else if(temp_urun_no >=24 && temp_urun_no <=36)
		{
			PlayerPrefs.SetInt("VucutMateryal", temp_urun_no - 24);
		}
		
		varsayilanPaneli.SetActive(false);
		Debug.Log("varsayilan yapilan"+temp_urun_no);
		
	}

	/// <summary>
	/// Same flow as Satin_al but charges Gold, and the first run grants only 1 gold.
	/// </summary>
	public void Satin_al_gold(){
		int n = temp_urun_no;

		if(PlayerPrefs.GetInt("Gold") >= urun[n].GetComponent<Specifications>().gold){
		PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - urun[n].GetComponent<Specifications>().gold);  // para eksil.
		PlayerPrefs.SetInt("Urun"+n, 1);  // satÄ±n alÄ±ndÄ±.
		VarsayilanYap();
		satin_al_panel.SetActive(false);
			Satin_alma_basarili.SetActive(true);
		}	
		else
		{
			Satin_alma_basarisiz.SetActive(true);
		}
	}
	
	public void basarili_kapat()
	{
		Satin_alma_basarili.SetActive(false);
	}
	
	public void basarisiz_kapat()
	{
		Satin_alma_basarisiz.SetActive(false);
	}
	
	public void market_ac(){
	}
	
	public void chat_ac(){
		// Hidden by making it transparent and letting clicks pass through, while the object stays
		// active, unlike chat_kapat, which deactivates its panel.
		panel_Friends.GetComponent<CanvasGroup>().alpha = 0;
		panel_Friends.GetComponent<CanvasGroup>().blocksRaycasts = false;
	}
	
	public void chat_kapat(){
		panel_Chat.SetActive(false);
	}
	
	public void admin_mesaj_panel_kapat(){
		admin_mesaj_panel.SetActive(false);
	}
	
	
}
