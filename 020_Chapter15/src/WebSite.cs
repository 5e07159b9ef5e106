/// <summary>
/// Stores a site's name, URL and description. The shorter constructors chain to the three-argument
/// one and fill each missing value with a fixed placeholder such as "no.url", so every field is
/// assigned on construction.
/// </summary>
public class WebSite
{
    private string siteName;
    private string url;
    private string description;

    // Add three more constructors
    public WebSite() : this("No Site", "no.url", "No Description") { }
    public WebSite(string newSite) : this(newSite, "no.url", "No Description") { }
    public WebSite(string newSite, string newURL) : this(newSite, newURL, "No Description") { }


    // constructor
    public WebSite(string newSite, string newURL, string newDesc)
    {
        siteName = newSite;
        url = newURL;
        description = newDesc;
    }


    // destructor
    ~WebSite()
    {
    }

}
