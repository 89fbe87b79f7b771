/*
 * Builds a set of popup windows for a tower feature: a stage award list, a ranking table, a match
 * award list, a rules text panel and a chest-opening sequence. Each popup is a new container under
 * the caller's container, with a cover layer, a sliced background, header flags and a close
 * button. Row data is read from the Dt.inst singletons, and SetOneMes draws one reward cell for
 * the award lists. Static fields carry state between calls: AddJieDuanJiangLi sets mParCont, which
 * UpdateGetJDAward later rebuilds into. Click handlers send requests through RgNetwork.SendHttp
 * using the UMain held in mRt.
 */
using UnityEngine;


namespace com.rg.VeldeTor
{
	public class UShiLianTaTool
	{
		/// <summary>
		/// Tooltip container that ShowAward creates on press and destroys on release.
		/// </summary>
		public static RgContainer mInfoCont = null;
		/// <summary>
		/// Parent for the stage award list. Only AddJieDuanJiangLi sets it, so UpdateGetJDAward
		/// must not run before that method has run at least once.
		/// </summary>
		public static RgContainer mParCont = null;
		/// <summary>
		/// Current stage award list. UpdateGetJDAward destroys it before building a new one, so
		/// repeated refreshes replace the list instead of stacking copies.
		/// </summary>
		public static RgContainer mItemCont = null;
		/// <summary>
		/// Read from UI.instance when the class is first used, so UI.instance must already exist by
		/// then. AddTGJL overwrites it with the UMain passed in.
		/// </summary>
		public static UMain mRt = UI.instance.uMain;

		/// <summary>
		/// Chest window built by AddTGJL. It is destroyed before each rebuild and again at the end
		/// of the receive animation.
		/// </summary>
		public static RgContainer mWinCont = null;

		/// <summary>
		/// Opens the stage award popup, stores its container in mParCont and fills the list through
		/// UpdateGetJDAward.
		/// </summary>
		public static void AddJieDuanJiangLi( RgContainer _cont )
		{

			RgContainer tWinCont = RgCreator.CreateContainer (_cont, "mWinCont", 0, 0, 0);
			UtilUI.CreateCoverLayer (tWinCont , 101);

			mParCont = tWinCont;
	
			// bg
			
			RgSprite tBG = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base","panel_bg_7", 0, 0);
			tBG.SetStyle( UIBasicSprite.Type.Sliced );
			tBG.SetWH( 462, 506 );
			// Called only for its side effect on the background; the returned collider is
			// discarded.
			tBG.GetCollider();
			
			// add bg effect bg_eff
			
			UtilUI.WinScaleEffect( tWinCont, tBG );


			// 关闭按钮
			
			RgSprite tCloseBtn = RgCreator.CreateSprite( tWinCont,"externalNGUI/Atlas/Base/Base","close_btn", 172, 235, 5);
			// The handler destroys _cont, which is the caller's whole container and not only
			// tWinCont. The assignment changes only the captured variable.
			tCloseBtn.GetEventLis().onClick += (UnityEngine.GameObject _go)=>{
				
					
					_cont = UtilG.Destory<RgContainer>( _cont );

				};


			// 头部图片
			
			RgSprite tHead1 = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base","flag_30", -70, 207, 2);
			RgLabel tMes1 = RgCreator.CreateText(  tWinCont ,Lang.inst().Get(2,61), 0, 207, 10, 24,  UIWidget.Pivot.Center   );

			
			RgSprite tHead2 = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base","flag_30", 70, 207, 2);
			
			// 底

			RgSprite tBottom = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base", "panel_bg_bar_1" ,0,185, 2);
			tBottom.SetStyle( UIBasicSprite.Type.Sliced );
			tBottom.SetWH( 400, 6 );


			// 底
			
			RgSprite tBottom2 = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base", "panel_bg_bar_1",0, -200, 2);
			tBottom2.SetStyle( UIBasicSprite.Type.Sliced );
			tBottom2.SetWH( 400, 6 );



			string tMStrr = string.Empty;
			// Integer arithmetic on the tower counter keeps the hundreds digit and the last two
			// digits. For example, c = 1203 gives (12 % 10) = 2 and 3, so "2-3". c = 11203 also
			// gives "2-3", because higher digits are dropped.
			tMStrr = ( ( Dt.inst.dTower.c / 100 ) % 10 ) + "-" + (( Dt.inst.dTower.c )%100);
			RgLabel tMessage2 = RgCreator.CreateText( tWinCont, Lang.inst().Get(2,62) + tMStrr,
			                                                  203, -220, 10, 22,  UIWidget.Pivot.Right  );
			tMessage2.SetColor( uint.MaxValue );


			// Builds the list right away, so the popup opens already filled.
			UpdateGetJDAward();

		}


		// 领取闯关奖励的接口
		
		public static void GetJDAward( UnityEngine.GameObject _go )
		{

			// Click handler. The listener parameter must be a boxed int or the cast throws. That
			// value is sent as "a" with key q2. The list is not refreshed here; it changes only
			// when UpdateGetJDAward runs again.
			int tC = (int)RgView.GetListener(_go).parameter;
			UtilG.Log("lingqul  di ================" + tC + "jiang li ");

			RgNetwork.SendHttp(mRt,"action","&key=q2&a="+tC,5);


		}

		/// <summary>
		/// Rebuilds the stage award rows from Dt.inst.dStageAward.ts inside a clipping mask under
		/// mParCont. Each row has a drag-catching background, one reward cell from SetOneMes and a
		/// label built from the entry's i value.
		/// </summary>
		public static void UpdateGetJDAward()
		{

			mItemCont = UtilG.Destory<RgContainer>( mItemCont );
			
			mItemCont = RgCreator.CreateContainer( mParCont, "mItemCont", 0,0 ); 
			
			// The mask clips to 426 by 360 and sits 7 units below the popup's centre.
			RgContainer tMask = UtilUI.CreateMask( mItemCont ,new Vector3(0,-7,0),new Vector4(0,0,426,360),10 );
			UtilG.Log("进入刷新阶段降；里================================");
		for( int i=0; i< Dt.inst.dStageAward.ts.Count;i++)
		{
			// Rows are 96 units apart, with the first one at y = 126. Row 0 is at 126, row 1 at 30
			// and row 2 at -66. Rows past the mask height are reached by scrolling.
			RgContainer tCont = RgCreator.CreateContainer( tMask, "tCont", 0, (126-i*96) );
			RgSprite tBg = RgCreator.CreateSprite( tCont , "externalNGUI/Atlas/Base/Base" , "bg_white", 0, 0 );
			tBg.SetStyle( UIBasicSprite.Type.Sliced );
			tBg.SetWH( 408, 96 );
			// The near-transparent background still receives drags. SetDragScroll forwards them
			// vertically to the mask's parent transform, so the row area scrolls the list.
			tBg.SetAlpha( 0.01f );
			tBg.SetDragScroll( tMask.parent.tf, UIScrollView.Movement.Vertical ); 

			// Passes t, g and n as type, id and count. The cell is moved to x = -157 so it sits at
			// the row's left edge.
			RgContainer tContrs = SetOneMes( tCont, Dt.inst.dStageAward.ts[i].t, Dt.inst.dStageAward.ts[i].g, Dt.inst.dStageAward.ts[i].n);
			tContrs.X = -157;
			tContrs.Y = 0;


			// Splits i into two numbers for the localized text. Because % and / evaluate left to
			// right: i = 1020305 becomes 20305, giving 203 and 5.
			int tMss1 = Dt.inst.dStageAward.ts[i].i % 100000/100;
			int tMss2 = Dt.inst.dStageAward.ts[i].i % 100000%100;

			RgLabel tMess = RgCreator.CreateText( tCont ,Lang.inst().Get(2,63,tMss1,tMss2), -66, 0, 10, 22,  UIWidget.Pivot.Left   );
			


			}


		}
		
		/// <summary>
		/// Opens the ranking popup. It shows four column headers, one row per Dt.inst.dTowerRank.ts
		/// entry in a scrolling mask, and the viewer's own entry below the lower bar. Rows and
		/// headers share the x positions -177, -73, 45 and 161.
		/// </summary>
		public static void AddSJPM( RgContainer _cont )
		{


			RgContainer tWinCont = RgCreator.CreateContainer (_cont, "mWinCont", 0, 0, 0);
			UtilUI.CreateCoverLayer (tWinCont , 101);
			
			
			// bg
			
			RgSprite tBG = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base","panel_bg_7", 0, 0);
			tBG.SetStyle( UIBasicSprite.Type.Sliced );
			tBG.SetWH( 462, 506 );
			tBG.GetCollider();
			
			// add bg effect bg_eff
			
			UtilUI.WinScaleEffect( tWinCont, tBG );

			// 关闭按钮
			
			RgSprite tCloseBtn = RgCreator.CreateSprite( tWinCont,"externalNGUI/Atlas/Base/Base","close_btn", 172, 235, 5);
			tCloseBtn.GetEventLis().onClick += (UnityEngine.GameObject _go)=>{
				
				
				_cont = UtilG.Destory<RgContainer>( _cont );

			};
			
			
			// 头部图片
			
			RgSprite tHead1 = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base","flag_30", -70, 207, 2);
			RgLabel tMes1 = RgCreator.CreateText(  tWinCont ,Lang.inst().Get(2,65), 0, 207, 10, 24,  UIWidget.Pivot.Center   );

			
			RgSprite tHead2 = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base","flag_30", 70, 207, 2);
			
			// 底
			
			RgSprite tBottom2 = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base", "panel_bg_bar_1",0,185, 2);
			tBottom2.SetStyle( UIBasicSprite.Type.Sliced );
			tBottom2.SetWH( 400, 6 );
			
			// 子标签

			RgLabel tMes2 = RgCreator.CreateText( tWinCont ,Lang.inst().Get(2,66), -177, 164, 10, 22,  UIWidget.Pivot.Center   );
			tMes2.SetColor(0xF8B551FFu);
			RgLabel tMes3 = RgCreator.CreateText( tWinCont ,Lang.inst().Get(2,67), -73, 164, 10, 22,  UIWidget.Pivot.Center   );
			tMes3.SetColor(0xF8B551FFu);
			RgLabel tMes4 = RgCreator.CreateText( tWinCont ,Lang.inst().Get(2,68), 45, 164, 10, 22,  UIWidget.Pivot.Center   );
			tMes4.SetColor(0xF8B551FFu);
			RgLabel tMes5 = RgCreator.CreateText( tWinCont ,Lang.inst().Get(2,69), 161, 164, 10, 22,  UIWidget.Pivot.Center   );
			tMes5.SetColor(0xF8B551FFu);

			// 底
			
			RgSprite tBottom = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base", "panel_bg_bar_1" ,0,-200, 2);
			tBottom.SetStyle( UIBasicSprite.Type.Sliced );
			tBottom.SetWH( 400, 6 );


			RgContainer tMask = UtilUI.CreateMask( tWinCont ,new Vector3(0,-23,0),new Vector4(0,0,426,330),10 );

			for(int i=0;i< Dt.inst.dTowerRank.ts.Count; i++)
			{
				// Rows are 32 units apart, starting at y = 146, so row 3 is at 50. The row
				// container is shifted 2 units left.
				RgContainer tCont = RgCreator.CreateContainer( tMask, "tCont", -2, (146-i*32) );
				RgSprite tBg = RgCreator.CreateSprite( tCont , "externalNGUI/Atlas/Base/Base" , "bg_white", 0, 0 );
				tBg.SetStyle( UIBasicSprite.Type.Sliced );
				tBg.SetWH( 408, 32 );
				tBg.SetAlpha( 0.01f );
				tBg.SetDragScroll( tMask.parent.tf, UIScrollView.Movement.Vertical ); 

                RgSprite tImgRanking = null;
                // Ranks 1 to 3 get a medal sprite. Any other value, including 0 or a negative
                // rank, is printed as a number in the same place.
                if (Dt.inst.dTowerRank.ts[i].r == 1)
					{
					   tImgRanking = RgCreator.CreateSprite(tCont,"externalNGUI/Atlas/Base/Base","flag_108", -177, 0, 3);
                        
					}
               else if (Dt.inst.dTowerRank.ts[i].r == 2)
					{
						tImgRanking = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "flag_109", -177, 0, 3);
	                }
				else if (Dt.inst.dTowerRank.ts[i].r == 3)
					{
						tImgRanking = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "flag_110", -177, 0, 3);
	               }
				else
					{
					    RgLabel tMess1 = RgCreator.CreateText(  tCont ,"" +Dt.inst.dTowerRank.ts[i].r , -177, 0, 10, 22,  UIWidget.Pivot.Center   );
						tMess1.SetColor(Color.white);
	               }

                RgLabel tMess2 = RgCreator.CreateText( tCont ,Dt.inst.dTowerRank.ts[i].n, -73, 0, 10, 22,  UIWidget.Pivot.Center  );
					tMess2.SetColor(Color.white);

                // Same split as the stage list. l = 30512 gives 305 and 12, shown as "305-12".
                int tMss1 = Dt.inst.dTowerRank.ts[i].l % 100000 / 100;
				int tMss2 = Dt.inst.dTowerRank.ts[i].l % 100000 % 100;
				

				RgLabel tMess3 = RgCreator.CreateText( tCont ,tMss1 + "-"+ tMss2, 45, 0, 10, 22,  UIWidget.Pivot.Center  );
					tMess3.SetColor(Color.white);
                RgLabel tMess4 = RgCreator.CreateText( tCont ,Dt.inst.dTowerRank.ts[i].t, 161, 0, 10, 22,  UIWidget.Pivot.Center   );
					tMess4.SetColor(Color.white);
                
			}

			// myinfo
            RgSprite tImgRanking1 = null;
            // The viewer's own rank row at y = -220, below the bar at -200. It uses the same
            // medal-or-number rule and the same columns as the list rows.
            if       (Dt.inst.dTowerRank.r == 1)
					{
						tImgRanking1 = RgCreator.CreateSprite(tWinCont, "externalNGUI/Atlas/Base/Base", "flag_108", -177, -220, 3);
					}
			else if(Dt.inst.dTowerRank.r == 2)
					{
						tImgRanking1 = RgCreator.CreateSprite(tWinCont, "externalNGUI/Atlas/Base/Base", "flag_109", -177, -220, 3);
                    }
			else if (Dt.inst.dTowerRank.r == 3)
					{
						tImgRanking1 = RgCreator.CreateSprite(tWinCont, "externalNGUI/Atlas/Base/Base", "flag_110", -177, -220, 3);
					}
			else
					{
						RgLabel tMess5 = RgCreator.CreateText( tWinCont ,"" + Dt.inst.dTowerRank.r, -177, -220, 10, 22,  UIWidget.Pivot.Center  );
						tMess5.SetColor(Color.white);

                    }
            // The empty-string prefix turns n into text whatever its type.
            RgLabel tMess6 = RgCreator.CreateText( tWinCont ,"" +Dt.inst.dTowerRank.n, -73, -220, 10, 22,  UIWidget.Pivot.Center  );
				tMess6.SetColor(Color.white);
                int tMss3 = Dt.inst.dTowerRank.l % 100000 / 100;
				int tMss4 = Dt.inst.dTowerRank.l % 100000 % 100;
				

				RgLabel tMess7 = RgCreator.CreateText( tWinCont ,tMss3 + "-"+ tMss4, 45, -220, 10, 22,  UIWidget.Pivot.Center   );
				tMess7.SetColor(Color.white);
                RgLabel tMess8 = RgCreator.CreateText( tWinCont ,Dt.inst.dTowerRank.t, 161, -220, 10, 22,  UIWidget.Pivot.Center  );
				tMess8.SetColor(Color.white);


			}




	
		/// <summary>
		/// Opens the match award popup. The footer shows the p and t values of Dt.inst.dMatchaward.
		/// The scrolling list has one 96-unit row per ts entry, and each row holds a label plus a
		/// horizontal strip of reward cells.
		/// </summary>
		public static void AddBSJJL( RgContainer _cont )
		{
			RgContainer tWinCont = RgCreator.CreateContainer (_cont, "mWinCont", 0, 0, 0);
			UtilUI.CreateCoverLayer (tWinCont , 101);
			
			// bg

			RgSprite tBG = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base","panel_bg_7", 0, 0);
			tBG.SetStyle( UIBasicSprite.Type.Sliced );
			tBG.SetWH( 462, 506 );
			tBG.GetCollider();
			
			// add bg effect bg_eff
			
			UtilUI.WinScaleEffect( tWinCont, tBG );
			
		

			// 关闭按钮
			
			RgSprite tCloseBtn = RgCreator.CreateSprite( tWinCont,"externalNGUI/Atlas/Base/Base","close_btn", 172, 235, 5);
			tCloseBtn.GetEventLis().onClick += (UnityEngine.GameObject _go)=>{
				
				
				_cont = UtilG.Destory<RgContainer>( _cont );
				
			};
			
			
			// 头部图片
			
			RgSprite tHead1 = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base","flag_30", -104, 207, 2);
			RgLabel tMes1 = RgCreator.CreateText(  tWinCont ,Lang.inst().Get(2,70), 0, 207, 10, 24,  UIWidget.Pivot.Center   );

			
			RgSprite tHead2 = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base","flag_30", 104, 207, 2);
			
			// 底
			
			RgSprite tBottom = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base", "panel_bg_bar_1" ,0,185, 2);
			tBottom.SetStyle( UIBasicSprite.Type.Sliced );
			tBottom.SetWH( 400, 6 );
			


			// 底
			
			RgSprite tBottom2 = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base", "panel_bg_bar_1",0, -200, 2);
			tBottom2.SetStyle( UIBasicSprite.Type.Sliced );
			tBottom2.SetWH( 400, 6 );

			// 底部文字
			
			RgLabel tMess9 = RgCreator.CreateText( tWinCont ,Lang.inst().Get( 2,71 )+Dt.inst.dMatchaward.p, -190, -220 , 10, 20,  UIWidget.Pivot.Left );
			tMess9.SetColor( uint.MaxValue );

			RgLabel tMess10 = RgCreator.CreateText( tWinCont ,Lang.inst().Get( 2,88 )+Dt.inst.dMatchaward.t, 203, -220, 10, 20,  UIWidget.Pivot.Right );
			tMess10.SetColor( uint.MaxValue );

			// 内容
			
			RgContainer tMask = UtilUI.CreateMask( tWinCont, new Vector3( 0, -7, 0), new Vector4(0,0,430,360), 10 );


			DNetMatchaward tMatchwinaward = Dt.inst.dMatchaward;

		
			for(int j=0;j< tMatchwinaward.ts.Count; j++)
			{
				RgContainer tCont = RgCreator.CreateContainer( tMask, "tCont", 0, (126-j*96));
				RgSprite tBg = RgCreator.CreateSprite( tCont , "externalNGUI/Atlas/Base/Base" , "bg_white", 0, 0 );
				tBg.SetStyle( UIBasicSprite.Type.Sliced );
				tBg.SetWH( 408, 96 );
				tBg.SetColor( (uint)1 );
				tBg.SetDragScroll( tMask.parent.tf, UIScrollView.Movement.Vertical ); 

				// Uses the same localized key as the first ranking column header, followed by the
				// entry's i value.
				RgLabel tMess14 = RgCreator.CreateText( tCont , Lang.inst().Get(2,66) + tMatchwinaward.ts[j].i, -210, 25, 10, 20,  UIWidget.Pivot.Left );
				tMess14.SetColor( uint.MaxValue );


				// Cells in a row are 90 units apart from x = -20, so k = 0, 1, 2 land at -20, 70
				// and 160, each scaled to 0.9. This list passes t, i and n to SetOneMes, while the
				// stage list passes t, g and n.
				for(int k=0;k< tMatchwinaward.ts[j].ms.Count;k++)
				{
					RgContainer tCont1 =  SetOneMes( tCont, tMatchwinaward.ts[j].ms[k].t, tMatchwinaward.ts[j].ms[k].i, tMatchwinaward.ts[j].ms[k].n);
					tCont1.X = -20 + k * 90;
					tCont1.Y = 0;
					tCont1.SetScale(0.9f);


				}

			}

		}



		/// <summary>
		/// Opens the rules popup. Six localized strings are joined into one wrapped label inside a
		/// scrolling mask.
		/// </summary>
		public static void AddSLTGZ( RgContainer _cont )
		{
			RgContainer tWinCont = RgCreator.CreateContainer (_cont, "mWinCont", 0, 0, 0);
			UtilUI.CreateCoverLayer (tWinCont , 101);
			
			// bg
			
			RgSprite tBG = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base","panel_bg_7", 0, 0);
			tBG.SetStyle( UIBasicSprite.Type.Sliced );
			tBG.SetWH( 462, 506 );
			tBG.GetCollider();
			
			// add bg effect bg_eff
			
			UtilUI.WinScaleEffect( tWinCont, tBG );
			
		
			
			// 关闭按钮
			
			RgSprite tCloseBtn = RgCreator.CreateSprite( tWinCont,"externalNGUI/Atlas/Base/Base","close_btn", 172, 235, 5);
			tCloseBtn.GetEventLis().onClick += (UnityEngine.GameObject _go)=>{
				
				
				_cont = UtilG.Destory<RgContainer>( _cont );
				
			};
			
			
			// 头部图片
			
			RgSprite tHead1 = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base","flag_30", -104, 207, 2);
			RgLabel tMes1 = RgCreator.CreateText(  tWinCont ,Lang.inst().Get(2,89), 0, 207, 10, 24,  UIWidget.Pivot.Center   );
			
			
			RgSprite tHead2 = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base","flag_30", 104, 207, 2);
			
			// 底
			
			RgSprite tBottom = RgCreator.CreateSprite(tWinCont,"externalNGUI/Atlas/Base/Base", "panel_bg_bar_1" ,0,185, 2);
			tBottom.SetStyle( UIBasicSprite.Type.Sliced );
			tBottom.SetWH( 400, 6 );
		
		
			RgContainer tMask = UtilUI.CreateMask( tWinCont, new Vector3( 0, -7, 0), new Vector4(0,0,426,360), 10 );

			float tHight = 0;
			RgContainer tCont = RgCreator.CreateContainer( tMask, "tCont", 0, (0));

            // With a top-left pivot, the text grows downward from the container's origin. The
            // container is then raised to y = 170, near the top of the 360-high mask.
            RgLabel tMess = RgCreator.CreateText(tCont, "", -188, 0, 10, 22, UIWidget.Pivot.TopLeft);
            tMess.Text = Lang.inst().Get(2, 76);
            tMess.Text += Lang.inst().Get(2, 77);
            tMess.Text += Lang.inst().Get(2, 78);
            tMess.Text += Lang.inst().Get(2, 79);
            tMess.Text += Lang.inst().Get(2, 80);
            tMess.Text += Lang.inst().Get(2, 81);



            tMess.SetColor(uint.MaxValue);
			tMess.SpacingY = 5;
			// Wraps at 392 so the text stays inside the 408-wide background.
			tMess.SetMaxWidth(392);


			
			tHight += tMess.Height + 40;
			
			UtilG.Log("tHight =======================" + tHight);


			
			tCont.Y = 170;

			// A background the full size of the mask, at alpha 0.01, catches drags anywhere in the
			// mask so the text scrolls.
			RgSprite tBg = RgCreator.CreateSprite( tMask , "externalNGUI/Atlas/Base/Base" , "bg_white", 0, 0 );
			tBg.SetStyle( UIBasicSprite.Type.Sliced );
			tBg.SetWH( 408, 360 );
			tBg.SetAlpha( 0.01f );
			tBg.SetDragScroll( tMask.parent.tf, UIScrollView.Movement.Vertical ); 




		}


		/// <summary>
		/// Runs the chest step after a tower stage. If _rs is "0", no window is built; only when
		/// _stat is non-empty, an alert is shown whose callback re-requests "tower". Otherwise the
		/// old chest window is replaced by a new one. Without _receive, it shows a shaking chest
		/// that sends the claim when clicked. With _receive, it plays the opening animation and
		/// then shows the award. A null _rs throws on Equals.
		/// </summary>
		public static void AddTGJL( RgContainer _cont, UMain _um, bool _receive = false , string _rs="" ,string _stat="" )
		{
			// Set before anything else, so the closures below and the later GetTGAward and
			// GetJDAward calls use this UMain.
			mRt = _um;

			if (_rs.Equals ("0")) {

					
							if( !string.IsNullOrEmpty( _stat ) )
									UWinTool.ShowSubmitAlert(_cont,_stat,10,delegate {

											RgNetwork.SendHttp(mRt,"tower",string.Empty,0);

										},null, 1 , false, true );

				return;
			}

			mWinCont = UtilG.Destory<RgContainer>( mWinCont );
			mWinCont = RgCreator.CreateContainer (_cont, "mWinCont", 0, 0, 0);

			// Raises the new window's panel depth and sorting order to 4.
			mWinCont.SetPanel(false).depth = 4; mWinCont.SetPanel(false).sortingOrder = 4;

			UtilUI.CreateCoverLayer (mWinCont , 101);
			
		if( !_receive )
		{

			RgContainer tBaoxiangCont = RgCreator.CreateContainer (mWinCont, "tBaoxiangCont", 0, 0, 50);
			UtilUI.CreateCoverLayer (tBaoxiangCont , 1);
			
			RgContainer tBaoxiangCont1 = RgCreator.CreateContainer(tBaoxiangCont, "tBaoxiangCont1", 0, 0, 50);
			
			RgTexture tBaoxiang = RgCreator.CreateTexture(tBaoxiangCont1, "externalNGUI/Textures/victory_baoxiang_1", "victory_baoxiang_1");
			
			
			// The shake is re-applied by a timed update registered on the chest's own container.
			tBaoxiangCont1.RegisterTimedUpdate( ()=> 
			                                   {
				UtilUI.SetShakeEffectWithAtten( tBaoxiangCont1, 20, 30 , 13f, 16f);
			}, 1f, true);
			
			// Sends q1 with the current tower counter and c = 1, the same request GetTGAward sends
			// for index 0.
			tBaoxiang.GetEventLis().onClick += (UnityEngine.GameObject _obj) => {
				
				RgNetwork.SendHttp(mRt,"action","&key=q1&a="+ Dt.inst.dTower.c + "&c="+1,9);
				
			};
		}

            // This check and the one above test opposite values, so each call takes exactly one
            // branch. Timeline: after 0.1 s the particle effect and the opened-chest texture
            // appear; 0.4 s later a further 0.1 s delay starts; then the award is shown and both
            // containers are destroyed, about 0.6 s in total.
            if (_receive)
		{
			RgContainer tBaoxiangCont = RgCreator.CreateContainer (mWinCont, "tBaoxiangCont", 0, 0, 50);
			



			tBaoxiangCont.RegisterDelay( ()=>
			                                {
				// The effect is attached to the chest container, and its whole hierarchy is moved
				// to Layer_UI.
				GameObject tEff = Util3D.PlayParticleEffect( tBaoxiangCont.tf, "Effect/Rg/Prefab/_Xinzengchangjingtexiao20150513/baoxiangtexiao", new Vector3(0,0,0f), -1f, -1f, true );

				UtilG.SetTreeLayer(tEff.transform,"Layer_UI");

				RgTexture tBaoxiang3 = RgCreator.CreateTexture(tBaoxiangCont, "externalNGUI/Textures/victory_baoxiang_3", "victory_baoxiang_3", 0, 0, 3);

				tBaoxiangCont.RegisterDelay(()=>{

					tBaoxiangCont.RegisterDelay(()=>{

						// The award is read from uWinShiLianTa at this moment and shown in _cont,
						// which stays alive after mWinCont is destroyed.
						UWinTool.GetSpeacialAward( SpeacialAward.Tower, mRt.uWinShiLianTa.GetCurAward(), _cont, null, 0, 0, 0, 0, 1 );

						tBaoxiangCont = UtilG.Destory<RgContainer>( tBaoxiangCont );
						mWinCont = UtilG.Destory<RgContainer>( mWinCont );

					},0.1f);

				},0.4f);

			},0.1f);

		}


		}


		
		/// <summary>
		/// Click handler. The parameter must be an object array holding an int index and an
		/// RgContainer. It destroys that container and then sends q1 with c = index + 1, so the
		/// index is zero-based: 0 sends c = 1.
		/// </summary>
		public static void GetTGAward( UnityEngine.GameObject _go )
		{
			object[] tO = (object[]) RgView.GetListener(_go).parameter;
			
			int tC = (int)tO[0];
			
			RgContainer tCont = (RgContainer)tO[1];
			
			UtilG.Log("lingqul  di ================" + tC + "jiang li ");
			
			tCont = UtilG.Destory<RgContainer>( tCont );
			
			RgNetwork.SendHttp(mRt,"action","&key=q1&a="+ Dt.inst.dTower.c + "&c="+(tC+1),9);
		}
		
		// jiang li xin xi
		
		public static void ShowAward( UnityEngine.GameObject _go, bool _isPress )
		{
			// Press handler with the same parameter layout as GetTGAward. On press, it places a
			// tooltip under the given container at x = -250 + index × 150 (index 2 gives 50). On
			// release, it destroys the tooltip.
			object[] tO = (object[]) RgView.GetListener(_go).parameter;

			RgContainer tCont = (RgContainer)tO[1];
			
			if(_isPress)
			{
				
				mInfoCont = RgCreator.CreateContainer( tCont , "mInfoCont", -250+ (int)tO[0] * 150 ,50, 26);

				RgLabel tMess = RgCreator.CreateText( mInfoCont , "", 25, 9, 10, 20,  UIWidget.Pivot.Left );
				tMess.Text = Lang.inst().Get(2,75);

				RgSprite tMassDi = RgCreator.CreateSprite( mInfoCont ,"externalNGUI/Atlas/Base/Base","panel_bg_15", 0, 0,0, UIWidget.Pivot.Left);
				tMassDi.SetStyle( UIBasicSprite.Type.Sliced );
				// The background is 50 units wider than the label's measured width, so it must be
				// sized after the text is set.
				tMassDi.SetWH( tMess.Width + 50, 42 );


			}else{
				
				if( mInfoCont != null)
					mInfoCont = UtilG.Destory<RgContainer>( mInfoCont );
				
			}
			

		}

		/// <summary>
		/// Builds one reward cell, a framed icon with an optional count, and returns it for the
		/// caller to position. A count of 0 adds no label. For types 1 to 6 the count is centred
		/// under the icon; for other types it reads "x" plus the count, right-aligned at x = 37.
		/// The icon depends on the type: 9 is a fixed rune that ignores _id; 7 is the unit _id with
		/// stars and no frame; 8 is item art named by _id; 1 to 6 are fixed sprites. Any other type
		/// gets only the frame and the count.
		/// </summary>
		public static RgContainer SetOneMes(RgContainer _cont ,int _Type , int _id ,int _num =0, int _starNum =0)
		{

            UtilG.Log("_Type=====================" + _Type);
			RgContainer tContainer = RgCreator.CreateContainer( _cont, "tCont", 0, 0 ); 

			RgSprite tZB = RgCreator.CreateSprite(tContainer,"externalNGUI/Atlas/Base/Base","frame_3", 0, 0, 0);
			tZB.SetScale( 1.15f );

            RgLabel tMess = null;
			if( _num !=0 )
			{
				 if( _Type ==1 || _Type == 2 || _Type ==3 || _Type ==4 || _Type ==5 || _Type ==6 )
                {
                    tMess = RgCreator.CreateText(tContainer, "NGUI/Font/num", "" + _num, 0, -29, 12, 18, UIWidget.Pivot.Center);
                }
				else
                {
                    tMess = RgCreator.CreateText(tContainer, "NGUI/Font/num", "x" + _num, 37, -29, 12, 18, UIWidget.Pivot.Right);
                }

			}

				if( _Type == 9 )
				{
                //-----------------送符文--------------------------	
                RDRune.RuneSet tRuneSet; 
	
					tRuneSet = RDRune.RuneSet.YongSheng;
					
					RDRune tAward = new RDRune();
					tAward.runeSet = tRuneSet;
					tAward.star = 0;
					tAward.quality = RDRune.RuneQuality.Good;
					tAward.runeIdx = RDRune.RuneIdx.Up;
					
					RgContainer tContTemp = UtilIcon.GetRuneItem1(tContainer, tAward, 0, 0, 2);
					tContTemp.SetScale( 0.7f );


				}	


			else if( _Type == 7)
			{
				tZB.active =false;
				RDUnit tRDUnit = RDUnit.GetBaseByKindId(_id);

				RgContainer tContxin1 = UtilIcon.GetUnitIconImage(tRDUnit, tContainer, 0, 0,1,1f);
				tContxin1.SetScale( 1.15f );
				UWinTool.GetUnitStar(tRDUnit,tContainer, -25, 30, 3,0,12,false );

				// A unit cell has no frame, so its count is moved to x = -5. The null check covers
				// the case where the count is 0.
				if (tMess != null) {
						tMess.X = -5;
				}
	
			}

			else   if( _Type ==4)
			{
				RgSprite tWuS = RgCreator.CreateSprite(tContainer,"externalNGUI/Atlas/Base/Base","physical_icon", 0, 5 , 2);
				tWuS.SetScale( 0.8f );
			}
				
			else   if( _Type ==6)
			{
				RgSprite tWuS = RgCreator.CreateSprite(tContainer,"externalNGUI/Atlas/Base/Base","gold_icon", 0, 5 , 2);
				tWuS.SetScale( 0.8f );
			}
			else if( _Type ==5 )
			{
				RgSprite tWuS = RgCreator.CreateSprite(tContainer,"externalNGUI/Atlas/Base/Base","gem_icon", 0, 5, 2 );
				tWuS.SetScale( 0.8f );
			}
			else if( _Type ==2 )
			{
					RgSprite tWuS = RgCreator.CreateSprite(tContainer,"externalNGUI/Atlas/Base/Base","pvp_icon", 0, 5 , 2);
					tWuS.SetScale( 0.8f );
			}
			else if( _Type ==3 )
			{
				RgSprite tWuS = RgCreator.CreateSprite(tContainer,"externalNGUI/Atlas/Base/Base","start_icon", 0, 5 , 2);
				tWuS.SetScale( 0.8f );
			}

			else  if( _Type ==1 )
			{
				RgSprite tWuS = RgCreator.CreateSprite(tContainer,"externalNGUI/Atlas/Base/Base","item_6", 0, 0 , 2);
			}
			else  if( _Type ==8 )
			{
                //-----------物品--------------------

                RgSprite tWuP = RgCreator.CreateSprite(tContainer, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_" + _id, 0, 0, 2);
				// Large item art is scaled down. For example, a 100 by 64 sprite is shrunk to 0.8
				// because its width exceeds 80.
				if( ( tWuP.Width > 80 ) || ( tWuP.Height > 80 ) )
				{
					tWuP.SetScale( 0.8f );
				}
		
            }


			return tContainer;
		}






	}
}
