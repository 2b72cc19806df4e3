/*
 * Provides a numeric keypad for entering an amount, which is passed to Presenter.AddAmount when
 * Enter is pressed. Digits are shifted in from the right, the way a cash register does it: the
 * amount is multiplied by ten and the new digit, divided by AmountDivisor, is added, so the
 * configured decimals decide where the point falls. Each change redraws a bitmap that becomes
 * amountDisplay's image. That bitmap is built from the view background under the display, the
 * amount bar image, the right-aligned amount and a localized header. Activating the view clears
 * the amount, and both the back button and the base class's screen timeout call
 * Presenter.ScreenTimeout(true).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using OpenNETCF;
using OpenNETCF.IoC;

using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;

namespace PC600.Shell
{
  public class EmployeeAmountEntryView : ViewBase
  {
    [InjectionConstructor]
    public EmployeeAmountEntryView([ServiceDependency] IActiveEmployeePresenter presenter,
                            [ServiceDependency] IStringService stringService,
                            [ServiceDependency] IConfigurationService configService)
    {
      Presenter = presenter;
      StringService = stringService;
      GraphicsConfiguration = configService.GetGraphicsConfiguration();
      UpdateAmountFormat(configService.GetCurrentConfiguration().AmountDecimals);

      InitializeComponent();

      // Button captions come from the string service, so this call has to follow
      // InitializeComponent, which creates the buttons.
      RedrawStrings();

      amount0.MouseDown += amountNumberClick;
      // Each digit button carries its digit as a string in Tag; amountNumberClick parses it, which
      // lets all ten buttons share one handler.
      amount0.Tag = amount0.CenterText = "0";
      amount1.MouseDown += amountNumberClick;
      amount1.Tag = amount1.CenterText = "1";
      amount2.MouseDown += amountNumberClick;
      amount2.Tag = amount2.CenterText = "2";
      amount3.MouseDown += amountNumberClick;
      amount3.Tag = amount3.CenterText = "3";
      amount4.MouseDown += amountNumberClick;
      amount4.Tag = amount4.CenterText = "4";
      amount5.MouseDown += amountNumberClick;
      amount5.Tag = amount5.CenterText = "5";
      amount6.MouseDown += amountNumberClick;
      amount6.Tag = amount6.CenterText = "6";
      amount7.MouseDown += amountNumberClick;
      amount7.Tag = amount7.CenterText = "7";
      amount8.MouseDown += amountNumberClick;
      amount8.Tag = amount8.CenterText = "8";
      amount9.MouseDown += amountNumberClick;
      amount9.Tag = amount9.CenterText = "9";

      amountDel.MouseDown += amountBack_Click;
      amountEnter.MouseDown += amountEnter_Click;

      // we need to set the images of these unless we want them blank
      btnBack.UpImage = Resources.BackButtonUP;
      btnBack.DownImage = Resources.BackButtonDWN;
      amount1.UpImage = amount2.UpImage = amount3.UpImage = amount4.UpImage =
      amount5.UpImage = amount6.UpImage = amount7.UpImage = amount8.UpImage =
      amount9.UpImage = amount0.UpImage = amountDel.UpImage = amountEnter.UpImage = Resources.pin_button_up;

      amount1.DownImage = amount2.DownImage = amount3.DownImage = amount4.DownImage =
        amount5.DownImage = amount6.DownImage = amount7.DownImage = amount8.DownImage =
        amount9.DownImage = amount0.DownImage = amountDel.DownImage = amountEnter.DownImage = Resources.pin_button_dwn;
      
      // A single Font instance is shared by all twelve keypad buttons.
      amount0.Font = amount1.Font = amount2.Font = amount3.Font = amount4.Font = amount5.Font =
      amount6.Font = amount7.Font = amount8.Font = amount9.Font = amountDel.Font = amountEnter.Font =
      new Font(GraphicsConfiguration.SystemFont.Name,
        GraphicsConfiguration.ButtonFontSize, GraphicsConfiguration.ButtonFontStyle);
      amount0.UpTextColor = amount1.UpTextColor = amount2.UpTextColor = amount3.UpTextColor = amount4.UpTextColor =
      amount5.UpTextColor = amount6.UpTextColor = amount7.UpTextColor = amount8.UpTextColor = amount9.UpTextColor =
      amountDel.UpTextColor = amountEnter.UpTextColor =
      GraphicsConfiguration.ButtonTextUpColor;
      amount0.DownTextColor = amount1.DownTextColor = amount2.DownTextColor = amount3.DownTextColor = amount4.DownTextColor =
      amount5.DownTextColor = amount6.DownTextColor = amount7.DownTextColor = amount8.DownTextColor = amount9.DownTextColor =
      amountDel.DownTextColor = amountEnter.DownTextColor =
      GraphicsConfiguration.ButtonTextDownColor;

      TipDisplayBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight);
      AmountFont = GraphicsConfiguration.LargeTextFont;

      // The display button is disabled; it serves only as the surface that DrawTipDisplay paints.
      amountDisplay.Enabled = false;
      btnBack.Click += new EventHandler(btnBack_Click);
    }

    /// <summary>
    /// Entered value, already scaled to the configured decimals; 0 means nothing has been entered.
    /// </summary>
    private decimal Amount { get; set; }
    private Font AmountFont { get; set; }
    private Bitmap TipDisplayBackground { get; set; }
    private Brush TipDisplayBrush { get; set; }
    private string AmountFormat { get; set; }
    /// <summary>
    /// Ten raised to the number of decimals: 1, 10 or 100.
    /// </summary>
    private int AmountDivisor { get; set; }

    public IActiveEmployeePresenter Presenter { get; set; }
    private IGraphicsConfiguration GraphicsConfiguration { get; set; }

    /// <summary>
    /// Upper limit on the string length of the amount, separator included; at two decimals
    /// "123456.78" is the longest value accepted.
    /// </summary>
    private const int MAX_AMOUNT_CHARS = 9;
    private const int MAX_amount_LENGTH = 7;
    /// <summary>
    /// Right margin in pixels between the amount text and the display's right edge; the Y offset
    /// moves the text down by 1 pixel.
    /// </summary>
    private const int amount_ENTRY_MARGIN = 14;
    private const int amount_ENTRY_Y_OFFSET = 1;

    #region UI events

    private void amountEnter_Click(object sender, MouseEventArgs e)
    {
      // A zero amount is not submitted; after a submit the entry starts again at zero.
      if (Amount != 0)
      {
        Presenter.AddAmount(Amount);
        Amount = 0;
        DrawTipDisplay();
      }
    }

    private void amountBack_Click(object sender, MouseEventArgs e)
    {
      if (Amount == 0)
      {
        return;
      }

      // At two decimals a value below 0.1 holds only one digit, so removing it leaves zero.
      if (Amount < 0.1M)
      {
        Amount = 0;
      }
      else
      {
        // Drops the last digit entered: with divisor 100, 1.25 * 10 = 12.5 truncates to 12, and 12
        // / 100 = 0.12; with divisor 1, 125 * 0.1 = 12.5 truncates to 12.
        Amount = decimal.Truncate(Amount * ((decimal)AmountDivisor / 10M)) / (decimal)AmountDivisor;
      }
      DrawTipDisplay();
    }

    private void amountNumberClick(object sender, MouseEventArgs e)
    {
      // Shifts the current value one place left before adding the digit: at two decimals, pressing
      // 1, 2, 5 gives 0.01, then 0.12, then 1.25.
      decimal temp = Amount * 10;
      decimal val = decimal.Parse((sender as Control).Tag as string) / AmountDivisor;

      temp += val;

      // The new value is rejected if its string form is longer than MAX_AMOUNT_CHARS, and Amount
      // keeps its previous value.
      if (temp.ToString().Length > MAX_AMOUNT_CHARS)
        return;

      Amount = temp;
      DrawTipDisplay();
    }

    private void btnBack_Click(object sender, EventArgs e)
    {
      Presenter.ScreenTimeout(true);
    }

    /// <summary>
    /// Sets both the display format and the divisor that decides how far to the right each new
    /// digit lands.
    /// </summary>
    private void UpdateAmountFormat(int places)
    {
      switch (places)
      {
        case 0:
          AmountFormat = "{0}";
          AmountDivisor = 1;
          break;
        case 1:
          AmountFormat = "{0:#.0}";
          AmountDivisor = 10;
          break;
        case 2:
        default:
          AmountFormat = "{0:#.00}";
          AmountDivisor = 100;
          break;
      }
    }
    #endregion

    [EventSubscription("event:SystemInfoChanged", ThreadOption.UserInterface)]
    public void OnSystemInfoChanged(object sender, GenericEventArgs<ISystemInfo> sysInfo)
    {
      // Events may be raised off the UI thread, so the call is posted back to the UI thread and
      // this pass returns.
      if (InvokeRequired)
      {
        BeginInvoke(new EventHandler<GenericEventArgs<ISystemInfo>>(OnSystemInfoChanged), new object[] { sender, sysInfo });
        return;
      }

      // Only the format and the divisor change; an amount already entered keeps its stored value.
      UpdateAmountFormat(sysInfo.Value.AmountDecimals);
    }

    public override void OnActivated()
    {
      base.OnActivated();

      // Each activation starts a new, empty entry.
      Amount = 0;
      DrawTipDisplay();
    }
    public override void OnScreenTimeout()
    {
      if (!Visible) return;
      Presenter.ScreenTimeout(true);
    }

    protected override void RedrawStrings()
    {
      amountDel.CenterText = StringService.GetString("CLEAR");
      amountEnter.CenterText = StringService.GetString("ENTER");
    }

    private void DrawTipDisplay()
    {
      Bitmap tipDisplay = Resources.Amount_Bar;
      // New bitmap the size of the bar; at the end it replaces amountDisplay's UpImage.
      Bitmap newDisplay = new Bitmap(tipDisplay.Width, tipDisplay.Height);
      using (Graphics g = Graphics.FromImage(newDisplay))
      {
        System.Drawing.Imaging.ImageAttributes imgAttrib = new System.Drawing.Imaging.ImageAttributes();
        imgAttrib.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

        // The part of the view background behind amountDisplay is copied first, so the
        // magenta-keyed areas of the bar show that background.
        g.DrawImage(
          BackgroundImage, new Rectangle(0, 0, tipDisplay.Width, tipDisplay.Height), amountDisplay.Left, amountDisplay.Top, amountDisplay.Width,
          amountDisplay.Height, GraphicsUnit.Pixel, imgAttrib);
        g.DrawImage(
          tipDisplay, new Rectangle(0, 0, tipDisplay.Width, tipDisplay.Height), 0, 0, tipDisplay.Width, tipDisplay.Height, GraphicsUnit.Pixel,
          imgAttrib);

        if (Amount != 0)
        {
          string tipStr = string.Format(AmountFormat, Amount);
          var size = g.MeasureString(tipStr, AmountFont);
          // Right-aligned: x = display width - text width - 14; the text is centred vertically and
          // moved down by 1 pixel.
          int xPos = (int)(amountDisplay.Width - size.Width - amount_ENTRY_MARGIN);
          int yPos = amount_ENTRY_Y_OFFSET + (int)(amountDisplay.Height - size.Height) / 2;
          g.DrawString(tipStr, AmountFont, TipDisplayBrush, xPos, yPos);
        }
        else
        {
          // Zero is drawn as a plain "0", because the "#.0" and "#.00" formats would render zero
          // as ".0" and ".00".
          SizeF size = g.MeasureString("0", AmountFont);
          int xPos = (int)(amountDisplay.Width - size.Width - amount_ENTRY_MARGIN);
          int yPos = amount_ENTRY_Y_OFFSET + (int)(amountDisplay.Height - size.Height) / 2;
          g.DrawString("0", AmountFont, TipDisplayBrush, xPos, yPos);
        }
        // Draw static header text
        string headerString = StringService.GetString("EnterAmt");
        SizeF suggestedTipNameSize = g.MeasureString(headerString, GraphicsConfiguration.StandardTextFont);
        g.DrawString(
          headerString, GraphicsConfiguration.StandardTextFont, TipDisplayBrush, amountDisplay.Left,
          1 + ((int)(amountDisplay.Height - suggestedTipNameSize.Height) / 2));
      }

      tipDisplay.Dispose();

      // The previous display bitmap is disposed before the new one takes its place.
      if (amountDisplay.UpImage != null) amountDisplay.UpImage.Dispose();
      amountDisplay.UpImage = newDisplay;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      amount1 = new ImageButton();
      amount2 = new ImageButton();
      amount3 = new ImageButton();
      amount6 = new ImageButton();
      amount5 = new ImageButton();
      amount4 = new ImageButton();
      amount9 = new ImageButton();
      amount8 = new ImageButton();
      amount7 = new ImageButton();
      amountEnter = new ImageButton();
      amount0 = new ImageButton();
      amountDel = new ImageButton();
      amountDisplay = new ImageButton();
      btnBack = new ImageButton();
      SuspendLayout();
      // 
      // amount1
      // 
      amount1.Location = new System.Drawing.Point(21, 45);
      amount1.Name = "amount1";
      amount1.Size = new System.Drawing.Size(60, 37);
      amount1.TabIndex = 1;
      // 
      // amount2
      // 
      amount2.Location = new System.Drawing.Point(89, 45);
      amount2.Name = "amount2";
      amount2.Size = new System.Drawing.Size(60, 37);
      amount2.TabIndex = 2;
      // 
      // amount3
      // 
      amount3.Location = new System.Drawing.Point(157, 45);
      amount3.Name = "amount3";
      amount3.Size = new System.Drawing.Size(60, 37);
      amount3.TabIndex = 3;
      // 
      // amount6
      // 
      amount6.Location = new System.Drawing.Point(157, 88);
      amount6.Name = "amount6";
      amount6.Size = new System.Drawing.Size(60, 37);
      amount6.TabIndex = 6;
      // 
      // amount5
      // 
      amount5.Location = new System.Drawing.Point(89, 88);
      amount5.Name = "amount5";
      amount5.Size = new System.Drawing.Size(60, 37);
      amount5.TabIndex = 5;
      // 
      // amount4
      // 
      amount4.Location = new System.Drawing.Point(21, 88);
      amount4.Name = "amount4";
      amount4.Size = new System.Drawing.Size(60, 37);
      amount4.TabIndex = 4;
      // 
      // amount9
      // 
      amount9.Location = new System.Drawing.Point(157, 131);
      amount9.Name = "amount9";
      amount9.Size = new System.Drawing.Size(60, 37);
      amount9.TabIndex = 9;
      // 
      // amount8
      // 
      amount8.Location = new System.Drawing.Point(89, 131);
      amount8.Name = "amount8";
      amount8.Size = new System.Drawing.Size(60, 37);
      amount8.TabIndex = 8;
      // 
      // amount7
      // 
      amount7.Location = new System.Drawing.Point(21, 131);
      amount7.Name = "amount7";
      amount7.Size = new System.Drawing.Size(60, 37);
      amount7.TabIndex = 7;
      // 
      // amountEnter
      // 
      amountEnter.Location = new System.Drawing.Point(157, 174);
      amountEnter.Name = "amountEnter";
      amountEnter.Size = new System.Drawing.Size(60, 37);
      amountEnter.TabIndex = 12;
      // 
      // amount0
      // 
      amount0.Location = new System.Drawing.Point(89, 174);
      amount0.Name = "amount0";
      amount0.Size = new System.Drawing.Size(60, 37);
      amount0.TabIndex = 11;
      // 
      // amountDel
      // 
      amountDel.Location = new System.Drawing.Point(21, 174);
      amountDel.Name = "amountDel";
      amountDel.Size = new System.Drawing.Size(60, 37);
      amountDel.TabIndex = 10;
      // 
      // amountDisplay
      // 
      amountDisplay.Location = new System.Drawing.Point(12, 2);
      amountDisplay.Name = "amountDisplay";
      amountDisplay.Size = new System.Drawing.Size(216, 40);
      // 
      // btnBack
      // 
      btnBack.Location = new System.Drawing.Point(12, 217);
      btnBack.Name = "btnBack";
      btnBack.Size = new System.Drawing.Size(76, 35);
      btnBack.TabIndex = 13;
      // 
      // EmployeeAmountEntryView
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      Controls.Add(btnBack);
      Controls.Add(amountDisplay);
      Controls.Add(amountEnter);
      Controls.Add(amount0);
      Controls.Add(amountDel);
      Controls.Add(amount9);
      Controls.Add(amount8);
      Controls.Add(amount7);
      Controls.Add(amount6);
      Controls.Add(amount5);
      Controls.Add(amount4);
      Controls.Add(amount3);
      Controls.Add(amount2);
      Controls.Add(amount1);
      Name = "amountEntryView";
      Size = new System.Drawing.Size(240, 262);
      ResumeLayout(false);

    }

    #endregion

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// The keypad is a grid of 60x37 buttons, in columns at x 21, 89 and 157 and rows at y 45, 88,
    /// 131 and 174, with Del, 0 and Enter on the bottom row.
    /// </summary>
    private ImageButton amount1;
    private ImageButton amount2;
    private ImageButton amount3;
    private ImageButton amount6;
    private ImageButton amount5;
    private ImageButton amount4;
    private ImageButton amount9;
    private ImageButton amount8;
    private ImageButton amount7;
    private ImageButton amountEnter;
    private ImageButton amount0;
    private ImageButton amountDel;
    private ImageButton amountDisplay;
    private ImageButton btnBack;

  }
}
