/*
 * Builds the four default code lists, one for each collection type declared in SampleData, and
 * every item pairs a display name with the short code kept in Value. Each MainViewModel makes its
 * own lists, and App makes one view model at each start, so changes to a list last only until the
 * app closes unless other code saves them.
 */
using AccountInfo = Expression.Blend.SampleData.AccountInfo;
using CostAndFlow = Expression.Blend.SampleData.CostAndFlow;
using ThreeGService = Expression.Blend.SampleData.ThreeGService;
using ValueAddedService = Expression.Blend.SampleData.ValueAddedService;

namespace ChinaUnicomExtensionClient.ViewModels
{
    /// <summary>
    /// The four default code lists; MainPage_Loaded puts a saved list in place of its default.
    /// </summary>
    public class MainViewModel
    {
        /// <summary>
        /// The property is get-only, so its collection object stays the same for the view model's
        /// life: other code can add, remove or replace items in it but cannot set the property to
        /// another collection.
        /// </summary>
        public AccountInfo.ItemCollection AccountInfo { get; } = new AccountInfo.ItemCollection
        {
            new AccountInfo.Item { Name = "查询余额", Value = "CXYE" },
            new AccountInfo.Item { Name = "查询套餐", Value = "CXTC" },
            new AccountInfo.Item { Name = "查询账单", Value = "CXZD" }
        };

        public CostAndFlow.ItemCollection CostAndFlow { get; } = new CostAndFlow.ItemCollection
        {
            new CostAndFlow.Item { Name = "查询话费", Value = "CXHF" },
            new CostAndFlow.Item { Name = "查询流量", Value = "CXLL" },
            new CostAndFlow.Item { Name = "查询积分", Value = "CXJF" }
        };

        public ValueAddedService.ItemCollection ValueAddedService { get; } = new ValueAddedService.ItemCollection
        {
            new ValueAddedService.Item { Name = "查询已订业务", Value = "CXDG" },
            new ValueAddedService.Item { Name = "退订增值业务", Value = "0000" }
        };

        public ThreeGService.ItemCollection ThreeGService { get; } = new ThreeGService.ItemCollection
        {
            new ThreeGService.Item { Name = "查询3G套餐", Value = "CX3GTC" },
            new ThreeGService.Item { Name = "查询3G流量", Value = "CX3GLL" }
        };
    }
}
