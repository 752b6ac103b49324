/*
 * Drives the Store scene through Store_Manager: browsing vehicles, buying one with cash or all of
 * them by purchase, the rewarded cash video, the control choice before a level starts, and leaving
 * with Escape or Back. Vehicle indexes saved in prefs start at 0 while object and pref names count
 * from 1, so current_vehicle 7 shows all_vehicles8.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class StoreTests
{
    static float Value(string slider) { return Obj(slider).GetComponent<Slider>().value; }

    [Fact]
    public void J14_StoreOpensOnTheSavedVehicleWithCashAndTheRightButtons()
    {
        Open("Store", () => { PlayerPrefs.SetInt("current_vehicle", 7); PlayerPrefs.SetInt("total_cash", 300); });
        Do("wait 0.3");
        Assert.True(On("all_vehicles8"));
        Assert.False(On("all_vehicles1"));
        Assert.Equal("300", Text("total_cash"));
        Assert.True(On("buy"));
        Assert.False(On("start"));
        Assert.True(On("previous"));
        // Index 7 is the last vehicle, so only previous is offered. It is not owned, so buy shows
        // instead of start.
        Assert.False(On("next"));
        Assert.True(Said("[ads] banner shown"));
    }

    [Fact]
    public void J15_NextAndPreviousSwitchVehicleStatsPriceAndCameraTarget()
    {
        Open("Store");
        Assert.False(On("previous"));
        Assert.False(On("vehicle_price_bg"));
        Do("tap Store_Manager.next_button", "frames 1");
        Assert.Equal(0.5f, Value("speed_slider"));
        Assert.Equal(0.6f, Value("engine_torque"));
        Assert.Equal("1", Text("vehicle_price"));
        Assert.True(On("vehicle_price_bg"));
        Assert.True(On("previous"));
        // The camera x follows the index, ten units per vehicle: 10 at index 1 and 60 at index 6.
        Assert.Equal(10f, At("Main Camera").x);
        // Six more taps reach index 7, the last vehicle, so next disappears, and previous goes
        // back to index 6.
        for (int i = 0; i < 6; i++) Do("tap Store_Manager.next_button");
        Assert.False(On("next"));
        Do("tap Store_Manager.previous_button", "frames 1");
        Assert.True(On("next"));
        Assert.Equal(0.85f, Value("speed_slider"));
        Assert.Equal(60f, At("Main Camera").x);
    }

    [Fact]
    public void J16_BuyingACarNeedsEnoughCash()
    {
        Open("Store");
        Do("tap Store_Manager.next_button", "tap Store_Manager.purchase_car");
        Assert.True(On("notEnough_cashPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("All_Cars2"));
        Do("tap Store_Manager.close_notEnough_cashPanel");
        Assert.False(On("notEnough_cashPanel"));

        // The second car costs 1, so 5 cash leaves 4, and the bought car becomes the current
        // vehicle, index 1.
        PlayerPrefs.SetInt("total_cash", 5);
        Do("tap Store_Manager.purchase_car");
        Assert.Equal(4, PlayerPrefs.GetInt("total_cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("All_Cars2"));
        Assert.Equal(1, PlayerPrefs.GetInt("current_vehicle"));
        Assert.Equal("4", Text("total_cash"));
        Assert.False(On("buy"));
        Assert.True(On("start"));
    }

    [Fact]
    public void J17_TheRewardedVideoPaysAThousandAndClosesTheDialog()
    {
        Open("Store");
        Do("tap Store_Manager.add_cash");
        Assert.True(On("rewarded_dialogue"));
        Do("tap Store_Manager.watch_rewardedVideo_forcash");
        Assert.Equal(1000, PlayerPrefs.GetInt("total_cash"));
        Assert.Equal("1000", Text("total_cash"));
        Assert.False(On("rewarded_dialogue"));
    }

    [Fact]
    public void J18_BuyingAllCarsOwnsThemOnlyWhenPaid()
    {
        Open("Store");
        // The all-cars purchase is tried first without Paid, so nothing becomes owned and buy
        // still shows on the second car.
        Do("tap Store_Manager.next_button", "tap Store_Manager.PurchaseCars");
        Assert.Equal(0, PlayerPrefs.GetInt("All_Cars8"));
        Assert.True(On("buy"));
        Paid("tap Store_Manager.PurchaseCars");
        Assert.Equal(1, PlayerPrefs.GetInt("All_Cars8"));
        Assert.Equal("true", PlayerPrefs.GetString("isPurchasedAllCars"));
        Assert.False(On("buy"));
        Assert.False(On("purchase_AllCars_Obj"));
    }

    [Fact]
    public void J19_StartAsksForAControlOnceThenLoadsTheChosenLevel()
    {
        // With no level selected, Start_level loads Level1.
        Store_Manager.selected_level = null;
        Open("Store");
        Do("tap Store_Manager.Start_level");
        Assert.True(On("control_Selection_panel"));
        // Choosing a control and closing the panel does not complete the step. The next
        // Start_level opens the panel again with the third selector marked, and only the Start
        // after that loads the level.
        Do("tap Store_Manager.SelectControl_Selector 2", "tap Store_Manager.Disable_ControlPanel", "tap Store_Manager.Start_level");
        Assert.True(On("control_Selection_panel"));
        Assert.True(On("control_selectors3"));
        Assert.False(On("control_selectors1"));
        Assert.Equal(2, Store_Manager.Current_control_Number);
        Do("tap Store_Manager.Start_level");
        Assert.True(On("loading_panel"));
        // The level replaces the Store between 2.9 s and 3.1 s after Start.
        Do("wait 2.9");
        Assert.Equal("Store", Application.loadedLevelName);
        Do("wait 0.2");
        Assert.Equal("Level1", Application.loadedLevelName);

        Store_Manager.selected_level = "Level4";
        // ControlOnce 2 skips the panel, so a single Start tap loads the selected Level4.
        Open("Store", () => PlayerPrefs.SetInt("ControlOnce", 2));
        Do("tap Store_Manager.Start_level", "wait 3.1");
        Assert.Equal("Level4", Application.loadedLevelName);
    }

    [Fact]
    public void J20_EscapeClosesTheTopPanelThenGoesBackToTheMenu()
    {
        Open("Store");
        // Although the control panel opened last, the first Escape closes the rewarded dialog, the
        // next closes the control panel, and a third loads the Menu.
        Do("tap Store_Manager.add_cash", "tap Store_Manager.Enable_ControlPanel", "key Escape");
        Assert.False(On("rewarded_dialogue"));
        Assert.True(On("control_Selection_panel"));
        Do("key Escape");
        Assert.False(On("control_Selection_panel"));
        Do("key Escape", "frames 1");
        Assert.Equal("Menu", Application.loadedLevelName);

        Open("Store");
        Do("tap Store_Manager.back", "frames 1");
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
