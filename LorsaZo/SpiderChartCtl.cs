/*
 * Draws documents as page icons placed by polar coordinates within groups, and the relations
 * between documents as gradient lines whose colours reflect two numeric strength values. Callers
 * fill the public m_docinfo and m_relinfo arrays and their counts. On every paint, DrawRelations
 * calls CalcGroupRect, which converts each document's angle and radius to pixels with convpos,
 * stacks groups that have spread vertically, and lays zero-size groups out in wrapping rows.
 * DrawRelations then draws group header bands, the ordinary relations and the document icons, and
 * finally the selected relation and selected document on top. InitData resets all of this to
 * empty.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LorsaZo
{
	//=====================================================
	public class SpiderChartCtl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// m_docnum and m_relnum give how many entries are read from these arrays; groups 0 to
		/// m_grpnum-1 are matched against each document's m_nGroupId.
		/// </summary>
		public DocInfo[] m_docinfo;
		public RelInfo[] m_relinfo;

		public int m_grpnum;
		public int m_docnum;
		public int m_relnum;
		/// <summary>
		/// Index into m_relinfo of the relation drawn thicker and in the second palette; -1 selects
		/// none.
		/// </summary>
		public int m_currelid = -1;
		/// <summary>
		/// Index into m_docinfo of the document drawn last with ring style 1; -1 selects none.
		/// </summary>
		public int m_curdocid = -1;
		public System.Drawing.Rectangle[] m_grouprect;
		/// <summary>
		/// Per-group box of the convpos positions before layout. DrawRelations subtracts this box's
		/// corner and adds m_grouprect's corner to place each point.
		/// </summary>
		private System.Drawing.Rectangle[] m_boundbox;
		public int m_imgmargin_x = 50;
		public int m_imgmargin_y;
		/// <summary>
		/// Read only when no group has horizontal spread, as the fallback row width in
		/// CalcGroupRect.
		/// </summary>
		public int m_panel_width;
		public double m_zoom = 40.0;
		/// <summary>
		/// Vertical scale relative to horizontal in convpos; 1.0 keeps circles round.
		/// </summary>
		private double m_circleratio = 1.0;

		//-----
		private bool m_IsMeirioFont;	// 2017.07.25
		//-----

		public SpiderChartCtl()
		{
			//画面ちらつき防止用
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			//データ初期化
			InitData();
		}

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
      this.SuspendLayout();
      // 
      // SpiderChartCtl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Name = "SpiderChartCtl";
      this.Size = new System.Drawing.Size(459, 295);
      this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The first two loops clear old entries using the previous counts before the arrays are
		/// replaced. Setting Width to 0 collapses the control until a caller resizes it.
		/// </summary>
		public void InitData()
		{
			for (int i = 0; i < m_docnum; i++)
			{
				m_docinfo[i] = null;
			}
			for (int i = 0; i < m_relnum; i++)
			{
				m_relinfo[i] = null;
			}
			m_docinfo = new DocInfo[0];
			m_relinfo = new RelInfo[0];
			m_grpnum = 0;
			m_docnum = 0;
			m_relnum = 0;
			m_grouprect = new System.Drawing.Rectangle[0];
			m_boundbox = new System.Drawing.Rectangle[0];

			m_currelid = -1;
			m_curdocid = -1;

			this.Width = 0;
		}

		protected override void OnCreateControl()
		{
				base.OnCreateControl();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawRelations(e.Graphics);
			base.OnPaint(e);
		}

		//круг
		Point convpos(double dAngle, double dRadius)
		{
			// Polar to pixel conversion: x is cos(angle)·radius·zoom, and y is negated because
			// screen y grows downward. With zoom 40, angle 0 and radius 1 give (40, 0), and angle
			// π/2 gives (0, -40). Each product is truncated toward zero.
			return new Point((int)(Math.Cos(dAngle) * dRadius * m_zoom), -(int)(Math.Sin(dAngle) * dRadius * m_zoom * m_circleratio));
		}

		/// <summary>
		/// Returns the horizontal extent of all documents at the given zoom, ignoring m_zoom and
		/// m_circleratio. The extremes start at 0, so the origin is always included: documents at x
		/// -40 and 80 give 120, and a lone document at x 30 gives 30.
		/// </summary>
		public double GetRegularImageBodyWidth(int basezoom)
		{
			int i, j;
			double minx = 0;
			double maxx = 0;

				for (j = 0; j < m_grpnum; j++)
				{
					double gminx = 0;
					double gmaxx = 0;
					for (i = 0; i < m_docnum; i++)
					{
						if (m_docinfo[i].m_nGroupId == j)
						{
							double x = Math.Cos(m_docinfo[i].m_dAngle) * m_docinfo[i].m_dRadius * basezoom;
							gminx = Math.Min(gminx, x);
							gmaxx = Math.Max(gmaxx, x);
						}
					}
					minx = Math.Min(minx, gminx);
					maxx = Math.Max(maxx, gmaxx);
				}

				return (maxx - minx);
		}

		/// <summary>
		/// Returns the size the whole layout needs. The width is the horizontal spread plus twice
		/// m_imgmargin_x. The height is the final Y offset plus twice m_imgmargin_y plus 60.
		/// </summary>
		public System.Drawing.Size CalcGroupRect()
		{
			m_grouprect = new System.Drawing.Rectangle[m_grpnum];
			// Both arrays are rebuilt on each call. Every box starts as the empty rectangle at
			// (0,0), so the min/max growth below always includes the group's origin.
			m_boundbox = new Rectangle[m_grpnum];

			int i, j;
			const int groupmarginy = 60;
			const int unitmarginx = 32;
			const int unitmarginy = 32;
			//первый проход: получить размер группы и смещения
			for (j = 0; j < m_grpnum; j++)
			{
				// Loops over all documents once per group, so the cost is groups times documents.
				// A document whose group id is outside 0 to m_grpnum-1 never enters a box.
				for (i = 0; i < m_docnum; i++)
				{
					if (m_docinfo[i].m_nGroupId == j)
					{
						Point pt = this.convpos(m_docinfo[i].m_dAngle, m_docinfo[i].m_dRadius);
						int left = Math.Min(m_boundbox[j].Left, pt.X);
						int top = Math.Min(m_boundbox[j].Top, pt.Y);
						int right = Math.Max(m_boundbox[j].Right, pt.X);
						int bottom = Math.Max(m_boundbox[j].Bottom, pt.Y);
						m_boundbox[j].X = left;
						m_boundbox[j].Y = top;
						m_boundbox[j].Width = right - left;
						m_boundbox[j].Height = bottom - top;
					}
				}
			}
			int minx = 0;
			int maxx = 0;
			for (j = 0; j < m_grpnum; j++)
			{
				minx = Math.Min(minx, m_boundbox[j].Left);
				maxx = Math.Max(maxx, m_boundbox[j].Right);
			}
			// Shifting by -minx puts the leftmost edge of any box at x 0, and the same shift is
			// applied to every group.
			Point offset = new Point(-minx, 0);
			for (j = 0; j < m_grpnum; j++)
			{
				// Only groups with spread are stacked. offset.Y first subtracts the box top so
				// that top lands at the running offset, then advances past the bottom plus 60.
				// Boxes spanning y -40..40 and then -30..30 give rect tops of 0 and 140.
				if (m_boundbox[j].Width != 0 || m_boundbox[j].Height != 0)
				{
					offset.Y += -m_boundbox[j].Top;
					m_grouprect[j].X = offset.X + m_boundbox[j].X;
					m_grouprect[j].Y = offset.Y + m_boundbox[j].Y;
					m_grouprect[j].Width = m_boundbox[j].Width;
					m_grouprect[j].Height = m_boundbox[j].Height;
					offset.Y += m_boundbox[j].Bottom;
					offset.Y += groupmarginy;
				}
			}

			// When nothing spreads horizontally, the row width for zero-size groups falls back to
			// the panel width less both margins.
			if (maxx == 0 && minx == 0)
				maxx = m_panel_width - m_imgmargin_x * 2;

			//уникальные вопросы
			offset.X = 0;
			bool xy = false;
			for (j = 0; j < m_grpnum; j++)
			{
				// Zero-size groups are placed 32 pixels apart in rows, starting at the Y where
				// stacking ended. Once a placement pushes offset.X past the available width, the
				// next group starts a new row 32 pixels lower. Their box corner is (0,0), so X is
				// just offset.X.
				if (m_boundbox[j].Width == 0 && m_boundbox[j].Height == 0)
				{
					if (xy)
					{
						offset.X = 0;
						offset.Y += unitmarginy;
						xy = false;
					}
					m_grouprect[j].X = offset.X + m_boundbox[j].X;
					m_grouprect[j].Y = offset.Y + m_boundbox[j].Y;
					m_grouprect[j].Width = 0;
					m_grouprect[j].Height = 0;
					offset.X += unitmarginx;
					xy = offset.X > maxx - minx;
				}
			}
			//соответствия панели
			return new System.Drawing.Size(maxx - minx + m_imgmargin_x * 2, offset.Y + m_imgmargin_y * 2 + groupmarginy);
		}

		//основная функция отображения
		void DrawRelations(System.Drawing.Graphics g)
		{
			// A header band sits 36 pixels above each group's origin, and the (50, 36) base shifts
			// everything down by the same 36. So the band's top lands at m_grouprect Y, and the
			// topmost document centre lands 36 pixels below it.
			int groupline_offset_y = -36;
			int grouptext_height = 18;
			System.Drawing.Point pt_center_baseorg = new System.Drawing.Point(50, 36);
			// The layout is recomputed on every paint, so changes to the public arrays show after
			// the next Invalidate.
			System.Drawing.Size area_size = CalcGroupRect();

			//-----
			if (m_IsMeirioFont)
			{
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			}
			else
			{
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			}
			//-----

			//отображать групповые линии
			int i;
			// Headers use a fixed family at 9pt, which GetDpiFont turns into 12px.
			Font font = new Font("メイリオ", 9);
			System.Drawing.StringFormat str_format = new System.Drawing.StringFormat();
			str_format.Alignment = System.Drawing.StringAlignment.Center;
			str_format.LineAlignment = System.Drawing.StringAlignment.Center;
			bool uniq_drawned = false;

			for (i = 0; i < m_grpnum; i++)
			{
				Rectangle rcarea = new System.Drawing.Rectangle(0, pt_center_baseorg.Y + m_grouprect[i].Y + groupline_offset_y, area_size.Width + 1, grouptext_height + 1);
				// Each group with spread gets a numbered header. Of the zero-size groups, only the
				// first draws the shared header, at its own Y, which is where the zero-size rows
				// begin.
				if (m_grouprect[i].Width != 0 || m_grouprect[i].Height != 0)
				{
					g.FillRectangle(SystemBrushes.Control, rcarea);
					g.DrawLine(Pens.LightGray, rcarea.Left, rcarea.Top, rcarea.Right, rcarea.Top);
					string str_group = string.Format("グループ {0}", i+1);
					Font dpiFont = GetDpiFont(font);
					g.DrawString(str_group, dpiFont, Brushes.Black, rcarea, str_format);
					dpiFont.Dispose();
				}
				else if (uniq_drawned == false)
				{
					g.FillRectangle(SystemBrushes.Control, rcarea);
					g.DrawLine(Pens.LightGray, rcarea.Left, rcarea.Top, rcarea.Right, rcarea.Top);
					string str_uniq = "ユニーク";
					Font dpiFont = GetDpiFont(font);
					g.DrawString(str_uniq, dpiFont, Brushes.Black, rcarea, str_format);
					dpiFont.Dispose();
					uniq_drawned = true;
				}
			}

			//построить отношения
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			Color rel1_color1 = Color.Transparent;
			Color rel1_color2 = Color.Transparent;
			Point rel1_pt1 = new Point(0, 0);
			Point rel1_pt2 = new Point(0, 0);
			int rel1_eid_active = -1;
			int rel1_eid_same = -1;

			for (i = 0; i < m_relnum; i++)
			{
				int eid1 = m_relinfo[i].e1;
				int eid2 = m_relinfo[i].e2;
				// Relations with a negative endpoint are skipped, and so are relations whose first
				// endpoint has a negative group id. Both endpoints are placed with the first
				// endpoint's group offsets.
				if (eid1 >= 0 && eid2 >= 0)
				{
					int gid = m_docinfo[eid1].m_nGroupId;

					if (gid >= 0)
					{
						Point pt1 = this.convpos(m_docinfo[eid1].m_dAngle, m_docinfo[eid1].m_dRadius);
						Point pt2 = this.convpos(m_docinfo[eid2].m_dAngle, m_docinfo[eid2].m_dRadius);
						pt1.X += pt_center_baseorg.X + m_grouprect[gid].X - m_boundbox[gid].X;
						pt1.Y += pt_center_baseorg.Y + m_grouprect[gid].Y - m_boundbox[gid].Y;
						pt2.X += pt_center_baseorg.X + m_grouprect[gid].X - m_boundbox[gid].X;
						pt2.Y += pt_center_baseorg.Y + m_grouprect[gid].Y - m_boundbox[gid].Y;

						Color[] levelcolor1 = new Color[4] {
							Color.FromArgb(255, 204, 221),
							Color.FromArgb(242, 145, 161),
							Color.FromArgb(204, 61, 61),
							Color.FromArgb(128, 21, 0)};
						Color[] levelcolor2 = new Color[4] {
							Color.FromArgb(204, 225, 255),
							Color.FromArgb(161, 190, 247),
							Color.FromArgb(103, 124, 229),
							Color.FromArgb(54, 54, 179)};

						float r1 = 0;
						float r2 = 0;
						Color color1 = Color.Gray;
						Color color2 = Color.Gray;
						int rel1 = 0;
						int rel2 = 0;
						// A strength string maps to one of four levels through (r - 0.5) / 25,
						// truncated and clamped to 0..3. So 60 gives 2, 100 gives 3, 0 or an
						// unparsable value gives 0, and 200 is clamped to 3.
						if (float.TryParse(m_relinfo[i].r1, out r1))
						{
							rel1 = Math.Max(Math.Min((int)((r1 - 0.5f) / 25), 3), 0);
						}
						if (float.TryParse(m_relinfo[i].r2, out r2))
						{
							rel2 = Math.Max(Math.Min((int)((r2 - 0.5f) / 25), 3), 0);
						}
						// The selected relation uses the second palette and all others the first.
						// Each end takes its own level's colour, so the line blends from one
						// colour to the other.
						color1 = (m_currelid != i) ? levelcolor1[rel1] : levelcolor2[rel1];
						color2 = (m_currelid != i) ? levelcolor1[rel2] : levelcolor2[rel2];

						// A gradient brush needs two different points, so coincident endpoints are
						// moved one pixel apart.
						if (pt1 == pt2) pt1.X += 1;
						if (m_currelid != i)
						{
							System.Drawing.Drawing2D.LinearGradientBrush b = new System.Drawing.Drawing2D.LinearGradientBrush(pt1, pt2, color1, color2);
							Pen pen = new Pen(b, 2);
							g.DrawLine(pen, pt1, pt2);
							pen.Dispose();
							b.Dispose();
						}
						else
						{
							// The selected relation is only remembered here. It is drawn after the
							// icons so it stays visible over them.
							rel1_color1 = color1;
							rel1_color2 = color2;
							rel1_pt1 = pt1;
							rel1_pt2 = pt2;
							rel1_eid_active = eid1;
							rel1_eid_same = eid2;
						}
					}
				}
			}
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;

			//-----
			//отображать выбранные элементы
			Rectangle rect_pasgicon_active = new Rectangle(0, 0, 1, 1);
			Rectangle rect1_pasgicon_active = new Rectangle(0, 0, 1, 1);
			Rectangle rect1_pasgicon_same = new Rectangle(0, 0, 1, 1);

			for (i = 0; i < m_docnum; i++)
			{
				int gid = m_docinfo[i].m_nGroupId;
				if (gid >= 0)
				{
					Point pt = this.convpos(m_docinfo[i].m_dAngle, m_docinfo[i].m_dRadius);
					pt.X += pt_center_baseorg.X + m_grouprect[gid].X - m_boundbox[gid].X;
					pt.Y += pt_center_baseorg.Y + m_grouprect[gid].Y - m_boundbox[gid].Y;

					// Each document with a group id of 0 or more gets a 30-pixel square centred on
					// its position. The current document is skipped here and drawn last, and the
					// squares of the selected relation's endpoints are recorded so they can be
					// redrawn.
					int rect_length = 30;
					Rectangle rect = new Rectangle(pt.X - rect_length / 2, pt.Y - rect_length / 2, rect_length, rect_length);
					if (m_curdocid == i)
					{
						rect_pasgicon_active = rect;
					}
					else
					{
						string str_doc = string.Format("{0}", i + 1);
						DrawPageIcon(g, rect, str_doc, m_docinfo[i].m_nDocType, 0);
					}
					if (i == rel1_eid_active)
					{
						rect1_pasgicon_active = rect;
					}
					if (i == rel1_eid_same)
					{
						rect1_pasgicon_same = rect;
					}
				}
			}
			//-----
			if (rel1_eid_active >= 0)
			{
				// Drawn 4 pixels wide after the ordinary icons, so it covers them but not the
				// endpoint icons redrawn next.
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				System.Drawing.Drawing2D.LinearGradientBrush b = new System.Drawing.Drawing2D.LinearGradientBrush(rel1_pt1, rel1_pt2, rel1_color1, rel1_color2);
				Pen pen = new Pen(b, 4);
				g.DrawLine(pen, rel1_pt1, rel1_pt2);
				pen.Dispose();
				b.Dispose();
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			}
			//-----
			//подготовить выбранный элемент
			if (rel1_eid_active >= 0)
			{
				i = rel1_eid_active;
				string str_doc = string.Format("{0}", i + 1);
				// Endpoint icons are redrawn with ring style 2 over the thick line. The current
				// document is drawn last with style 1, so its ring shows when it is also an
				// endpoint.
				DrawPageIcon(g, rect1_pasgicon_active, str_doc, m_docinfo[i].m_nDocType, 2);
			}
			if (rel1_eid_same >= 0)
			{
				i = rel1_eid_same;
				string str_doc = string.Format("{0}", i + 1);
				DrawPageIcon(g, rect1_pasgicon_same, str_doc, m_docinfo[i].m_nDocType, 2);
			}

			if (m_curdocid >= 0)
			{
				i = m_curdocid;
				string str_doc = string.Format("{0}", i + 1);
				DrawPageIcon(g, rect_pasgicon_active, str_doc, m_docinfo[i].m_nDocType, 1);
			}

			//delete all
			font.Dispose();
		}

		/// <summary>
		/// Draws a page icon inside rect, with a cut top-right corner, a solid band along its
		/// bottom and the text centred on it. doctype 0 to 3 selects a colour set, and any other
		/// value keeps the white and dark gray defaults. hilight 1 or 2 adds a coloured ring; any
		/// other value draws none.
		/// </summary>
		public void DrawPageIcon(Graphics g, Rectangle rect, string text = "", int doctype = -1, int hilight = 0)
		{
			//ドキュメントタイプの定義
			uint[] dcolor1 = {
				4292473341,
				4294040061,
				4294960319,
				4290314191};
			uint[] dcolor2 = {
				4294967295,
				4294967295,
				4294967295,
				4294967295};
			uint[] dcolor3 = {
				4284254949,
				4288236735,
				4292443648,
				4281774943};
			Color color1 = Color.White;
			Color color2 = Color.White;
			Color color3 = Color.DarkGray;
			Color hiclitecol = Color.FromArgb(-00005632);
			Color hiclitecol2 = Color.FromArgb(-05570816);

			if (doctype >= 0 && doctype < dcolor1.Length)
			{
				// Each table entry is a packed ARGB value reinterpreted as an int for
				// Color.FromArgb.
				color1 = Color.FromArgb((int)dcolor1[doctype]);
				color2 = Color.FromArgb((int)dcolor2[doctype]);
				color3 = Color.FromArgb((int)dcolor3[doctype]);
			}

			//----------
			//прямоугольник относительного вычисления
			//иконка основной документ прямоугольника
			int doc_left = (int)Math.Round((double)(rect.X + rect.Width * 0.1f));
			int doc_top = (int)Math.Round((double)(rect.Y + rect.Height * 0.1f));
			int doc_width = (int)Math.Round((double)(rect.Width * 0.7f));
			int doc_height = (int)Math.Round((double)(rect.Height * 0.8f));
			//иконка основной документ расчетов высоты
			int doc_heightlen = (int)Math.Round((double)(rect.Height * 0.7f));
			//вкладка ширины иконок
			int doc_corner = (int)Math.Round((double)(doc_width / 6f));
			//закладка высоты иконок
			int doc_cornerh = (int)Math.Round((double)(doc_height / 6f));

			// Body
			Point[] body_pt = new Point[]{ 
				new Point(doc_left+doc_width-doc_corner, doc_top),
				new Point(doc_left+doc_width, doc_top+doc_cornerh),
				new Point(doc_left+doc_width, doc_top+doc_heightlen),
				new Point(doc_left, doc_top+doc_heightlen),
				new Point(doc_left, doc_top),
				new Point(doc_left+doc_width-doc_corner, doc_top)
			};
			Point[] body_pt2 = new Point[]{
				new Point(doc_left+doc_width, doc_top+doc_heightlen), 
				new Point(doc_left+doc_width, doc_top+doc_height),
				new Point(doc_left, doc_top+doc_height),
				new Point(doc_left, doc_top+doc_heightlen),
				new Point(doc_left+doc_width, doc_top+doc_heightlen)
			};
			Point[] body_pt4 = new Point[]{
				new Point(doc_left+doc_width-doc_corner, doc_top),
				new Point(doc_left+doc_width, doc_top+doc_cornerh),
				new Point(doc_left+doc_width, doc_top+doc_height),
				new Point(doc_left, doc_top+doc_height),
				new Point(doc_left, doc_top),
				new Point(doc_left+doc_width-doc_corner, doc_top),
				new Point(doc_left+doc_width-doc_corner, doc_top+doc_cornerh),
				new Point(doc_left+doc_width, doc_top+doc_cornerh)
				};
			// The ring outline is grown by 1 to 2 pixels around the body. It is stroked before the
			// fill, so the body covers its inner half.
			Point[] body_pt5 = new Point[]{
				new Point(doc_left+doc_width-doc_corner+1, doc_top-1),
				new Point(doc_left+doc_width+2, doc_top+doc_cornerh),
				new Point(doc_left+doc_width+2, doc_top+doc_height+2),
				new Point(doc_left-1, doc_top+doc_height+2),
				new Point(doc_left-1, doc_top-1),
				new Point(doc_left+doc_width-doc_corner+1, doc_top-1)
				};

			// The gradient runs from the lower right of the upper area in color1 to the top-left
			// corner in color2.
			System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(body_pt[2], body_pt[4], color1, color2);
			Pen pen = new Pen(color3);
			SolidBrush brushsadow = new SolidBrush(color3);
			if (hilight == 1)
			{
				Pen pen5 = new Pen(hiclitecol, 2);
				g.DrawPolygon(pen5, body_pt5);
				pen5.Dispose();
			}
			else if (hilight == 2)
			{
				Pen pen5 = new Pen(hiclitecol2, 2);
				g.DrawPolygon(pen5, body_pt5);
				pen5.Dispose();
			}
			g.FillPolygon(brush, body_pt);
			g.FillPolygon(brushsadow, body_pt2);
			g.DrawPolygon(pen, body_pt4);
			brush.Dispose();
			pen.Dispose();
			brushsadow.Dispose();

			//Draw the text
			System.Drawing.StringFormat str_format = new System.Drawing.StringFormat();
			str_format.Alignment = System.Drawing.StringAlignment.Center;
			str_format.LineAlignment = System.Drawing.StringAlignment.Center;
			// The text size is 4/10 of the body width in points, using integer division: a width
			// of 21 gives 8pt, which GetDpiFont turns into about 10.7px.
			Font font = new Font("Arial", doc_width * 4 / 10);
			Rectangle textarea = new Rectangle(doc_left - 1, doc_top + 0, doc_width + 2, doc_height);
			Font dpiFont = GetDpiFont(font);
			g.DrawString(text, dpiFont, Brushes.Black, textarea, str_format);
			dpiFont.Dispose();
			font.Dispose();
		}

		/// <summary>
		/// メイリオフォントがあるのか
		/// </summary>
		/// <returns></returns>
		private bool IsMeirioFont()
		{
			bool ret = false;
			FontFamily[] ffs = FontFamily.Families;
			if (ffs != null)
			{
				for (int i = ffs.Length - 1; i >= 0; i--)
				{
					if (ffs[i].Name == "メイリオ")
					{
						ret = true;
						break;
					}
				}
			}
			return ret;
		}

		private System.Drawing.Font GetDpiFont(System.Drawing.Font oldFont)
		{
			if (oldFont == null) oldFont = this.Font;
			// Points become pixels at a fixed 96 per inch, so 9pt becomes 12px; each caller
			// disposes the returned font.
			float fontSize = oldFont.SizeInPoints * 96f / 72f;
			Font newFont = new Font(oldFont.FontFamily, fontSize, oldFont.Style, GraphicsUnit.Pixel);
			return newFont;
		}
	}
}
