namespace Obsalin.Model
{
    /// <summary>The user's account, handed to the tool by the suite's menu.</summary>
    public class Account
    {
    }

    /// <summary>The shop whose listings a run reads.</summary>
    public class Product
    {
        public string ShopUrl { get; set; }
    }
}
