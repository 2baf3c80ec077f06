using UnityEngine;
using System.Collections.Generic;

public class UIParentBanner : MonoBehaviour
{
		public GameObject itemPrefab;
		public GameObject dotHuiPrefab;
		public GameObject dotBaiPrefab;
		public Transform ponitContainer;
		List<string> images = new List<string> ();
		GameObject bai;
		private int start;
		private bool isAutoDirectionRight = true; //自动移动方向 true右  false左
		public bool isAutoScroll = true;
		public float autoScrollSecond = 4.0f;
		/// <summary>
		/// Horizontal distance between banner pages; page i sits at i * 1080.
		/// </summary>
		public static int list_offset = 1080;
		/// <summary>
		/// Statics shared with UIParentBannerItem, so only one banner can exist at a time.
		/// </summary>
		public static int list_count;
		public static GameObject ListPanel;
		public static int list_currentIndex;
		// Use this for initialization
		void Start ()
		{
				ListPanel = gameObject;
				isAutoDirectionRight = true;
				//随便加载几张图片

				loadData ();



				//创建声明几个Item 并且添加button的点击事件。
				initItem ();
				//动画的执行
				startAutoScroll ();



		}

		void loadData ()
		{
				for (int i = 0; i < 4; i++) {
						images.Add ("images_" + (i + 1));
				}
		}

		void initItem ()
		{
				int count = ParentApp.getInstance().bannerList.Count;
				// Dots are 40 apart and centred on zero; 4 items give dotsWidth = 120 and start = -60,
				// so dots sit at -60, -20, 20, 60.
				int dotsWidth = (count - 1) * 40;
				// Unary minus is applied before the shift, so this is -(dotsWidth) >> 1.
				start = -dotsWidth >> 1;
				for (int i = 0; i < count; i++) {
					ParentBannerItem item = ParentApp.getInstance().bannerList [i];


						GameObject go = NGUITools.AddChild (gameObject, itemPrefab);
						go.transform.parent = transform;
						go.transform.localPosition = new Vector3 (i * list_offset, 489, 0);
						go.GetComponent<UIParentBannerItem> ().ItemData = item;

						GameObject dot = NGUITools.AddChild (ponitContainer.gameObject, dotHuiPrefab);
						dot.transform.localPosition = new Vector3 (start + i * 40, 0, 0);
						dot.transform.localScale = new Vector3 (1, 1, 1);



						dot.GetComponent<UISprite> ().depth = 5;
				}

				list_count = count;
				list_currentIndex = 0;


				bai = NGUITools.AddChild (ponitContainer.gameObject, dotBaiPrefab);
				bai.GetComponent<UISprite> ().depth = 6;
				setBaiPos ();
			
		}

		// Update is called once per frame
		void Update ()
		{
				// Called every frame because swipes in UIParentBannerItem change list_currentIndex
				// without notifying this class.
				setBaiPos ();
		}

		void setBaiPos ()
		{
				bai.transform.localPosition = new Vector3 (start + list_currentIndex * 40, 0, 0);
				bai.transform.localScale = new Vector3 (1, 1, 1);
		}

		public void startAutoScroll ()
		{
				if (isAutoScroll)
						InvokeRepeating ("nextItem", autoScrollSecond, autoScrollSecond);
		}

		public void endAutoScroll ()
		{
				CancelInvoke ("nextItem");
		}

		//定时执行的方法
		void nextItem ()
		{
				// Auto-scroll bounces between the ends instead of wrapping; a single item stays
				// where it is.
				if (isAutoDirectionRight) {
						if (list_currentIndex < list_count - 1) {
								list_currentIndex++;
						} else if (list_currentIndex > 0) {
								isAutoDirectionRight = false;
								list_currentIndex--;
						}
				} else {
						if (list_currentIndex > 0) {
								list_currentIndex--;
						} else {
								isAutoDirectionRight = true;
								list_currentIndex++;
						}
				}


		}
}
