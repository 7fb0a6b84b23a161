// The item types of the four code lists. A saved list is read back through these, so the collections hold no
// defaults of their own: those are in MainViewModel.
namespace Expression.Blend.SampleData.AccountInfo
{
    public class Item
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    public class ItemCollection : System.Collections.ObjectModel.ObservableCollection<Item>
    {
    }
}

namespace Expression.Blend.SampleData.CostAndFlow
{
    public class Item
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    public class ItemCollection : System.Collections.ObjectModel.ObservableCollection<Item>
    {
    }
}

namespace Expression.Blend.SampleData.ValueAddedService
{
    public class Item
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    public class ItemCollection : System.Collections.ObjectModel.ObservableCollection<Item>
    {
    }
}

namespace Expression.Blend.SampleData.ThreeGService
{
    public class Item
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    public class ItemCollection : System.Collections.ObjectModel.ObservableCollection<Item>
    {
    }
}
