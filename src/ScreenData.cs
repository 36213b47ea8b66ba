/*
 * Measures the screen into a lazily created singleton and derives four margin offsets between the
 * actual pixel size and a 1920x1080 reference layout, which static getters then expose. Instance()
 * builds it with the aspect-aware constructor, and ResetSceneData() rebuilds it with either
 * constructor according to IsNewlogic. Each constructor first resets the shared static iOS size
 * fields. Several static helpers read Screen directly to compute UI scale factors and to detect
 * two fixed tablet resolutions, without using the singleton.
 */
using UnityEngine;

public class ScreenData
{
    /// <summary>
    /// Reference layout size that both constructors measure the screen against.
    /// </summary>
    public static int DEFAULT_WIDTH = 1920; // 基准屏幕宽
    public static int DEFAULT_HEIGHT = 1080; // 基准屏幕高
    public static float IOS_SCREEN_WIDTH = 1080f;    // IOS 屏幕 宽
    public static float IOS_SCREEN_HEIGHT = 1920f;   // IOS 屏幕 高
    /// <summary>
    /// Shared singleton; the GetDiff* getters read it without creating it, so Instance() or
    /// ResetSceneData() must have run first, otherwise they throw a NullReferenceException.
    /// </summary>
    private static ScreenData instance = null;
    public int width;  // 屏幕宽
    public int height; // 屏幕高

    public const int TRUE_DEFAULT_WIDTH = 720;
    public const int TRUE_DEFAULT_HEIGHT = 1280;

    /// <summary>
    /// Margins can be negative: when the screen exceeds the reference, each is computed as
    /// reference minus actual, halved.
    /// </summary>
    public int DIFF_LEFT = 0;  // 左边的差值
    public int DIFF_RIGHT  = 0;// 右边的差值
    public int DIFF_TOP  = 0; // 上边的差值
    public int DIFF_BOTTOM = 0;// 下边的差值

    public static bool IsNewlogic=false;

    public float scaleWidth;

    public float scaleHeight;

    public float scaleValue = 1;


    /// <summary>
    /// Margins are plain half-differences from 1920x1080. Horizontal ones are set when the width is
    /// below 1920, or above it only if the height is also above 1080; e.g. 2560x1440 gives
    /// left/right -320 and top/bottom -180, while 2560x1080 leaves all four at 0.
    /// </summary>
    private ScreenData()
    {
        width = Screen.width;
        height = Screen.height;
        Debug.LogError("屏幕分辨率 宽:" + width + ",高:" + height);
        checkIOSSize();

        check();
        if (width<DEFAULT_WIDTH)
        {
            DIFF_LEFT = (DEFAULT_WIDTH - width) / 2;
            DIFF_RIGHT = (DEFAULT_WIDTH - width) / 2;
        }

        if (height < DEFAULT_HEIGHT)
        {
            DIFF_TOP= (DEFAULT_HEIGHT - height) / 2;
            DIFF_BOTTOM= (DEFAULT_HEIGHT - height) / 2;
        }
        else if (height > DEFAULT_HEIGHT)
        {
            DIFF_TOP = (DEFAULT_HEIGHT - height) / 2;
            DIFF_BOTTOM = (DEFAULT_HEIGHT - height) / 2;

            if(width > DEFAULT_WIDTH)
            {
                DIFF_LEFT = (DEFAULT_WIDTH - width) / 2;
                DIFF_RIGHT = (DEFAULT_WIDTH - width) / 2;
            }
        }
    }

    /// <summary>
    /// Compares the screen aspect with 16:9, fills the fitting axis with a plain half-difference,
    /// and derives the other axis by scaling the screen to the reference along the first. Only
    /// screens smaller or larger on both axes get margins; width at least 1920 with height at most
    /// 1080, or width below 1920 with height at least 1080, leaves all four at 0, and width exactly
    /// 1920 with height above 1080 only logs.
    /// </summary>
    private ScreenData(bool isNewLogic)
    {
        width = Screen.width;
        height = Screen.height;
        Debug.LogError("屏幕默认宽高"+ width + " : "+ height);

            checkIOSSize();
        check();
        float idealAspect = 16.0f / 9;
        float curAspect = (float)width / height;
        float scale = 0;

        if (width < DEFAULT_WIDTH)
        {
            if (height < DEFAULT_HEIGHT)
            {
                #region  1360*768 4:5分辨率 往左右两边适配
                // At 16:9 or wider, e.g. 1366x768: top/bottom = (1080-768)/2 = 156; scale 1080/768
                // = 1.40625 stretches the width to 1920.94, so left/right = floor(554.94)/2 = 277
                // by integer division.
                if (curAspect >= idealAspect)
                {
                    // 1 上 / 下
                    DIFF_TOP = (DEFAULT_HEIGHT - height)/2 ;
                    DIFF_BOTTOM = DIFF_TOP;

                    // 2 左 / 右
                    scale = DEFAULT_HEIGHT / (float)height;
                    if (scale != 0)
                    {
                        DIFF_LEFT = Mathf.FloorToInt(scale * width - width) / 2;
                        DIFF_RIGHT = DIFF_LEFT;
                    }
                    else
                    {
                        DIFF_LEFT = (DEFAULT_WIDTH - width) / 2;
                        DIFF_RIGHT = DIFF_LEFT;
                    }
                }
                #endregion
                #region 1360 * 768 5:4
                else
                {
                    // 1 左 / 右
                    DIFF_LEFT = (DEFAULT_WIDTH - width) / 2;
                    // In the narrower case, e.g. 1024x768: left/right = (1920-1024)/2 = 448; scale
                    // 1920/1024 = 1.875 stretches the height to 1440, so top/bottom = (1440-768)/2
                    // = 336.
                    DIFF_RIGHT = DIFF_LEFT;

                    // 2 上 / 下
                    scale = DEFAULT_WIDTH / (float)width;
                    if (scale != 0)
                    {
                        DIFF_TOP = Mathf.FloorToInt(scale * height - height) / 2;
                        DIFF_BOTTOM = DIFF_TOP;
                    }
                    else
                    {
                        DIFF_TOP = (DEFAULT_HEIGHT - height) / 2;
                        DIFF_BOTTOM = DIFF_TOP;
                    }
                }
                #endregion
            }
            else
            {

            }
        }
        else if (height > DEFAULT_HEIGHT)
        {
            if (width > DEFAULT_WIDTH)
            {
                // The same formulas on a larger screen give negative margins, e.g. 3440x1440:
                // top/bottom = (1080-1440)/2 = -180; scale 0.75 shrinks the width by 860, so
                // left/right = -430.
                if (curAspect >= idealAspect)
                {
                    // 1 上 / 下
                    DIFF_TOP = (DEFAULT_HEIGHT - height) / 2;
                    DIFF_BOTTOM = DIFF_TOP;

                    // 2 左 / 右
                    scale = DEFAULT_HEIGHT / (float)height;
                    if (scale != 0)
                    {
                        DIFF_LEFT = Mathf.FloorToInt(scale * width - width) / 2;
                        DIFF_RIGHT = DIFF_LEFT;
                    }
                    else
                    {
                        DIFF_LEFT = (DEFAULT_WIDTH - width) / 2;
                        DIFF_RIGHT = DIFF_LEFT;
                    }
                }
                else
                {
                    // 1 左 / 右
                    DIFF_LEFT = (DEFAULT_WIDTH - width) / 2;
                    // E.g. 2048x1536: left/right = (1920-2048)/2 = -64; scale 0.9375 shrinks the
                    // height to 1440, so top/bottom = -96/2 = -48.
                    DIFF_RIGHT = DIFF_LEFT;

                    // 2 上 / 下
                    scale = DEFAULT_WIDTH / (float)width;
                    if (scale != 0)
                    {
                        DIFF_TOP = Mathf.FloorToInt(scale * height - height) / 2;
                        DIFF_BOTTOM = DIFF_TOP;
                    }
                    else
                    {
                        DIFF_TOP = (DEFAULT_HEIGHT - height) / 2;
                        DIFF_BOTTOM = DIFF_TOP;
                    }
                }
            }
            else
            {
                // 先不适配这种屏幕
                Debug.LogError("不适配这种屏2");
            }
        }

    }

    /// <summary>
    /// Always uses the aspect-aware constructor, whatever IsNewlogic holds.
    /// </summary>
    public static ScreenData Instance()
    {
        if (instance == null)
        {
            instance = new ScreenData(true);
        }

        return instance;
    }

    /// <summary>
    /// Replaces the singleton with a fresh measurement, so any values set through ResetDiffValue
    /// are lost.
    /// </summary>
    public static void ResetSceneData()
    {
        if(IsNewlogic)
        instance = new ScreenData(true);
        else
            instance = new ScreenData();
    }

    /// <summary>
    /// 重新设置 屏幕分辨率
    /// </summary>
    public void ResetScreenWidthAndHeightOfResolution()
    {
        // Uses the display's current resolution rather than the window size; only width and height
        // change, and the margins keep their values from construction.
        width = Screen.currentResolution.width;
        height = Screen.currentResolution.height;
        Debug.LogError(" 当前的屏幕分辨率 宽:" + width + ",高:" + height);
    }

    /// <summary>
    /// 重置屏幕宽和高
    /// </summary>
    public void ResetScreenWidthAndHeight()
    {
        // Reads the window size again without recomputing the margins; ResetSceneData does that.
        width = Screen.width;
        height = Screen.height;
        Debug.LogError("重新初始化 屏幕分辨率 宽:" + width + ",高:" + height);
    }

    /// <summary>
    ///  当前真实的分辨率
    /// </summary>
    public static int GetScreenWidth()
    {
        return Screen.width;
    }

    public static int GetScreenHeight()
    {
        return Screen.height;
    }
    public static int GetScreenWidthOfResolution()
    {
        return Screen.currentResolution.width;
    }

    public static int GetScreenHeightOfResolution()
    {
        return Screen.currentResolution.height;
    }

    /// <summary>
    /// 当前差值
    /// </summary>
    public static int GetDiffLeft()
    {
        return instance.DIFF_LEFT;
    }

    public static int GetDiffRight()
    {
        return instance.DIFF_RIGHT;
    }

    public static int GetDiffTop()
    {
        return instance.DIFF_TOP;
    }

    public static int GetDiffBottom()
    {
        return instance.DIFF_BOTTOM;
    }

    public void ResetDiffValue(int diffWidth, int diffHeight)
    {
        // Overrides the computed margins with symmetric values, one per axis.
        DIFF_LEFT = diffWidth;
        DIFF_RIGHT = diffWidth;
        DIFF_TOP = diffHeight;
        DIFF_BOTTOM = diffHeight;
    }

    /// <summary>
    /// 是否是 pad
    /// </summary>
    /// <returns></returns>
    public static bool IsIpad()
    {
        // Matches only these two exact sizes; rotated sizes such as 768x1024 return false.
        if (Screen.width == 1024 && Screen.height == 768 || Screen.width == 2048 && Screen.height == 1536)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 获取当前屏幕缩放比例
    /// </summary>
    /// <returns></returns>
    public static float GetCur2DUIScale()
    {
        // For screens narrower than 16:9 this reduces to 1080*W/(1920*H), the factor that shrinks
        // a 1080-high reference once the width is fitted to 1920; e.g. 1440x1080 gives curHeight
        // 1440 and 1080/1440 = 0.75. At 16:9 or wider it returns 1.
        float idealAspect = 16.0f / 9;
        float curAspect = (float)Screen.width / Screen.height;
        float originRate = 2.0f / 1080;
        if (idealAspect > curAspect)
        {
            float curHeight = 1920f / Screen.width * Screen.height;
            float rate = 1 / (curHeight / 2);
            return rate / originRate;
        }
        else
        {
            return 1;
        }
    }

    //4:5 和 1440*1080
    public static float GetCurUiRootScale()
    {
        // Reduces to the same ratio as GetCur2DUIScale because 4320/7680 equals 1080/1920, so
        // 1440x1080 also gives 0.75.
        float idealAspect = 16.0f / 9;
        float curAspect = (float)Screen.width / Screen.height;
        float originRate = 2.0f / 4320;
        if (idealAspect > curAspect)
        {
            float curHeight = 7680f / Screen.width * Screen.height;
            float rate = 1 / (curHeight / 2);
            return rate / originRate;
        }
        else
        {
            return 1;
        }
    }

    public void check()
    {
    }

    /// <summary>
    /// scaleValue starts at 1 and is not assigned elsewhere in this class, so by default these
    /// return the stored width and height.
    /// </summary>
    public float getMaxWidth()
    {
        return width / scaleValue;
    }

    public float getMaxHeight()
    {
        return height / scaleValue;
    }

    /// <summary>
    /// 获取真实的比例
    /// </summary>
    /// <returns></returns>
    public float getHeightTrueScale()
    {
        // Ratio of the stored height to 1280 times scaleValue, e.g. height 1920 with scaleValue 1
        // gives 1.5.
        float defaultTrueHeight = TRUE_DEFAULT_HEIGHT * scaleValue;
        float curScale = height / defaultTrueHeight;

        return curScale;
    }

    public static void checkIOSSize()
    {
        // Sets the reference 1920x1080 landscape size, replacing the declared 1080x1920 values;
        // every constructor calls this.
        IOS_SCREEN_WIDTH = 1920;
        IOS_SCREEN_HEIGHT = 1080;
    }

    public static float getIOSScaleH()
    {
        // Goes through Instance(), so it creates the singleton if needed; since construction runs
        // checkIOSSize, this is 1080 divided by the stored height, e.g. 1.5 for height 720.
        return IOS_SCREEN_HEIGHT / Instance().height;
    }

    public static float getIOSScaleW()
    {
        // Likewise 1920 divided by the stored width.
        return IOS_SCREEN_WIDTH / Instance().width;
    }
}
