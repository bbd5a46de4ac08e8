#pragma warning disable 1591

namespace Android.ConceptofIslam.App
{
	/// <summary>
	///  Class containing all the different sub types
	/// </summary>
	public class Resource
	{
		
        public class Attribute
        {

            private Attribute()
            {
            }
        }

        public class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int Allah100_200 = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int Democracy100_200 = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int Fasting100_200 = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int ff = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int FromChatArrow = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int Haram100_200 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int ic_tab_artists = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int ic_tab_artists_grey = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int ic_tab_artists_white = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int Icon = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int Jennifer100_200 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int Loading100_200 = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int love_islam100_200 = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int Mohammad_100_200 = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int pause = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int play = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int Prayer100_200 = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int quran_cover100_200 = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int rew = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int sendtext = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int Splash = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int tab_bg_selected = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int tab_bg_selector = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int tab_bg_unselected = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int tab_text_selector = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int ToChatArrow = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int Zakat100_200 = 2130837530;
			
			private Drawable()
			{
			}
		}
		
		public class Id
		{
			
			// aapt resource value: 0x7f06002d
			public const int ChatMessageBoxesLayout = 2131099693;
			
			// aapt resource value: 0x7f060000
			public const int Content = 2131099648;
			
			// aapt resource value: 0x7f06001b
			public const int Content1 = 2131099675;
			
			// aapt resource value: 0x7f06001e
			public const int Content2 = 2131099678;
			
			// aapt resource value: 0x7f060020
			public const int Content3 = 2131099680;
			
			// aapt resource value: 0x7f060015
			public const int CurrentPosition = 2131099669;
			
			// aapt resource value: 0x7f06000d
			public const int DynamiclistView = 2131099661;
			
			// aapt resource value: 0x7f06002f
			public const int EditTextBox = 2131099695;
			
			// aapt resource value: 0x7f06002e
			public const int EditableMessageBoxeLayout = 2131099694;
			
			// aapt resource value: 0x7f060023
			public const int EnableNotification = 2131099683;
			
			// aapt resource value: 0x7f060016
			public const int FileSize = 2131099670;
			
			// aapt resource value: 0x7f060013
			public const int Forward = 2131099667;
			
			// aapt resource value: 0x7f060019
			public const int ListView = 2131099673;
			
			// aapt resource value: 0x7f06000e
			public const int MainLayout = 2131099662;
			
			// aapt resource value: 0x7f06000f
			public const int PageTitle = 2131099663;
			
			// aapt resource value: 0x7f060012
			public const int Pause = 2131099666;
			
			// aapt resource value: 0x7f060011
			public const int Play = 2131099665;
			
			// aapt resource value: 0x7f06002c
			public const int QuranPageBitmap = 2131099692;
			
			// aapt resource value: 0x7f060010
			public const int Rewind = 2131099664;
			
			// aapt resource value: 0x7f060030
			public const int SendButton = 2131099696;
			
			// aapt resource value: 0x7f060008
			public const int TopicUrl = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int TopicUrl2 = 2131099657;
			
			// aapt resource value: 0x7f06000a
			public const int TopicUrl3 = 2131099658;
			
			// aapt resource value: 0x7f060002
			public const int imageItem = 2131099650;
			
			// aapt resource value: 0x7f060007
			public const int imageUrl = 2131099655;
			
			// aapt resource value: 0x7f06001c
			public const int line1 = 2131099676;
			
			// aapt resource value: 0x7f060003
			public const int linearText = 2131099651;
			
			// aapt resource value: 0x7f060028
			public const int linearlinks = 2131099688;
			
			// aapt resource value: 0x7f060027
			public const int listPattern = 2131099687;
			
			// aapt resource value: 0x7f060021
			public const int listView = 2131099681;
			
			// aapt resource value: 0x7f060014
			public const int progressBar = 2131099668;
			
			// aapt resource value: 0x7f060025
			public const int spinner = 2131099685;
			
			// aapt resource value: 0x7f060034
			public const int tabsLayout = 2131099700;
			
			// aapt resource value: 0x7f060035
			public const int tabsText = 2131099701;
			
			// aapt resource value: 0x7f060017
			public const int tempProgress = 2131099671;
			
			// aapt resource value: 0x7f06002a
			public const int textArabicQuran = 2131099690;
			
			// aapt resource value: 0x7f060005
			public const int textBottom = 2131099653;
			
			// aapt resource value: 0x7f060029
			public const int textEnglishTranslation = 2131099689;
			
			// aapt resource value: 0x7f060033
			public const int textHints = 2131099699;
			
			// aapt resource value: 0x7f060032
			public const int textLastMessage = 2131099698;
			
			// aapt resource value: 0x7f060031
			public const int textRegistrationId = 2131099697;
			
			// aapt resource value: 0x7f060022
			public const int textRegistrationStatus = 2131099682;
			
			// aapt resource value: 0x7f060004
			public const int textTop = 2131099652;
			
			// aapt resource value: 0x7f060018
			public const int title = 2131099672;
			
			// aapt resource value: 0x7f06001a
			public const int title1 = 2131099674;
			
			// aapt resource value: 0x7f06001d
			public const int title2 = 2131099677;
			
			// aapt resource value: 0x7f06001f
			public const int title3 = 2131099679;
			
			// aapt resource value: 0x7f060024
			public const int togglebutton = 2131099684;
			
			// aapt resource value: 0x7f06000b
			public const int topicAuthor = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int topicDetails = 2131099660;
			
			// aapt resource value: 0x7f060006
			public const int topicLabel = 2131099654;
			
			// aapt resource value: 0x7f060026
			public const int videoLink = 2131099686;
			
			// aapt resource value: 0x7f060001
			public const int widget28 = 2131099649;
			
			// aapt resource value: 0x7f06002b
			public const int widget29 = 2131099691;
			
			// aapt resource value: 0x7f060036
			public const int Articleimage = 2131099702;
			
			// aapt resource value: 0x7f060037
			public const int AuthorName = 2131099703;
			
			// aapt resource value: 0x7f060038
			public const int articleheading = 2131099704;
			
			// aapt resource value: 0x7f060039
			public const int descrption = 2131099705;
			
			// aapt resource value: 0x7f06003a
			public const int progressBar1 = 2131099706;
			
			// aapt resource value: 0x7f06003b
			public const int viewalltxt = 2131099707;
			
			private Id()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int About = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int CustomDynamicListView = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int CustomListView = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int DynamicListView = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int DynamicView = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int EnglishTranslation = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int FAQlayout = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int Main = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int notification = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int PlaylistsList = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int QuranLessonsList = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int QuranMainlayout = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int QuranPages = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int QuranPlayLists = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int SendQuestionLayout = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int Settings = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int ShowContentActivity = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int StaticContentLayout = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int tab_bg = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int TabLayoutPage = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int TabListView = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int ShowDynamicContentLayout = 2130903061;
			
			private Layout()
			{
			}
		}
		
		public class String
		{

			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			// aapt resource value: 0x7f040002
			public const int font_size_prompt = 2130968578;
			
			private String()
			{
			}
		}

		public class Style
		{
			
			// aapt resource value: 0x7f050000
			public const int Theme_Splash = 2131034112;
			
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
