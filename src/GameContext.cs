/*
 * Registers InfoProxy and SkinProxy as singletons, so every command and mediator shares one of
 * each. Each signal gets a command that is built on each dispatch with the dispatched value
 * injected. Each view type gets a mediator that is created when that view registers.
 */
using UnityEngine;
using strange.extensions.context.impl;

/// <summary>
/// Binds the proxies, the signals' commands and the views' mediators, then opens the main menu.
/// </summary>
public class GameContext : MVCSContext
{
    public GameContext(MonoBehaviour view) : base(view) {
    }

    protected override void mapBindings() {
        injectionBinder.Bind<InfoProxy>().ToSingleton();
        injectionBinder.Bind<SkinProxy>().ToSingleton();

        commandBinder.Bind<SEnterScene>().To<EnterSceneCommand>();
        commandBinder.Bind<SOpenAlert>().To<OpenAlertCommand>();
        commandBinder.Bind<SChangeTili>().To<ChangeTiliCommand>();
        commandBinder.Bind<SChangeStar>().To<ChangeStarCommand>();
        commandBinder.Bind<SUnlockRole>().To<UnlockRoleCommand>();
        commandBinder.Bind<SUseRole>().To<UseRoleCommand>();

        mediationBinder.Bind<MainView>().To<MainMediator>();
        mediationBinder.Bind<SkinView>().To<SkinMediator>();
        mediationBinder.Bind<GameView>().To<GameMediator>();
        mediationBinder.Bind<SettingView>().To<SettingMediator>();
        mediationBinder.Bind<PauseView>().To<PauseMediator>();
        mediationBinder.Bind<VideoView>().To<VideoMediator>();
        mediationBinder.Bind<EndView>().To<EndMediator>();
    }

    public override void Launch() {
        // Runs before the first scene opens, so the prefabs and role sheet are ready before any
        // view uses them.
        ResManager.Load();
        // This is the SEnterScene instance that the command binding listens to, so this dispatch
        // runs EnterSceneCommand.
        injectionBinder.GetInstance<SEnterScene>().Dispatch(EScene.MainView);
    }
}
