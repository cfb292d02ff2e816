/*
 * Downloads a text file whose first line is an image URL and second an app link, then downloads
 * that image and, on request, shows it on a UI Image. Awake starts the text download, Update
 * starts the image download once the text has arrived, and changeImage applies the result. The
 * shared errorYes flag, set by either download, stops every later step.
 */
using System.Collections;
using System.Text.RegularExpressions;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class WebTextFileChecker : MonoBehaviour
{
    public string imgLink;
    public string appLink;
    public string txtContent;


    public Image img;
    private bool startLoadImage;

    private bool LoadingImageIsDone;
    private bool LoadingTxtIsDone;
    public bool errorYes;
    public bool imageChnagedSuccessfully;
    private WWW imgDownload;
    private WWW w;

    void Awake()
    {
        StartCoroutine(Check());

        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            // Init takes a callback, so ActivateApp runs only after initialization finishes.
            FB.Init(() =>
            {
                FB.ActivateApp();
            });
        }
    }
    void Start()
    {
    }

    void Update()
    {
        // Polled every frame, but setting startLoadImage on the next line makes this start the
        // download at most once.
        if (imgLink != string.Empty && startLoadImage == false && LoadingTxtIsDone == true && errorYes == false)
        {
            StartCoroutine(loadImage());
            startLoadImage = true;
        }
    }

    IEnumerator Check()
    {
        w = new WWW(appSettings.txtFileLink);
        yield return w;

        if (w.isDone) LoadingTxtIsDone = true;

        if (w.error != null)
        {
            Debug.Log("Error .. " + w.error);
            errorYes = true;
        }
        else
        {
            Debug.Log("Found ... ==>" + w.text + "<==");


            // "\r\n" is listed first so a Windows line end counts as one break; "a.png\r\nlink"
            // gives two entries.
            string[] result = Regex.Split(w.text, "\r\n|\r|\n");

            txtContent = w.text;


            // A body of exactly "0", or one with a single line, sets errorYes and so blocks the
            // image download.
            if (w.text != "0" && result.Length > 1 )
            {
                imgLink = result[0];
                appLink = result[1];

                print("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
            }
            else
            {
                errorYes = true;
            }
        }
        w.Dispose();
    }

    IEnumerator loadImage()
    {
        imgDownload = new WWW(imgLink);
        yield return imgDownload;
        if (imgDownload.isDone) LoadingImageIsDone = true;
        if (imgDownload.error != null)
        {
            Debug.Log("Error .. " + imgDownload.error);
            errorYes = true;
        }

        print("bbbbbbbbbbbbbbbbbbbbbbbbbbbbbb");
    }

    public void changeImage()
    {
        // Does nothing until the image download has finished without error; the sprite covers the
        // whole texture with its pivot at the bottom-left.
        if (startLoadImage == true && errorYes == false && LoadingImageIsDone == true)
        {
            Texture2D tex = imgDownload.texture;
            img.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0));
            imageChnagedSuccessfully = true;
        }

        print("cccccccccccccccccccccccccccccc");
    }
}
