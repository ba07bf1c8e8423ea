/*
 * Routes a request to enter a building to the controller registered for its object type, asking
 * the player to confirm first. Building controllers register themselves by type.
 * EnterToInteractive fills one shared dialog parameter object with that controller's welcome text,
 * icon and an accept action. On accept, the optional callback runs before the controller opens the
 * given id. A type with no registered controller shows nothing.
 */
using System.Collections.Generic;
using UnityEngine ;
using System;

using UserDialogMessage;

public class ControllerEnterToBuilding : MonoBehaviour
{
    public static ControllerEnterToBuilding I;

    private Dictionary<int, IBuildingInteractive> Controllers;
    private UserDialogMessageControllerParams enterParams;
    
    private void Awake()
    {
        I = this;
        Controllers = new Dictionary<int, IBuildingInteractive>(5);
    }

    private void Start()
    {
        // This is built in Start, so the Yes/No labels follow StaticData.RUL as read at that
        // moment.
        enterParams = new UserDialogMessageControllerParams()
        {
            UIParams = new UserDialogMessageUIParams()
            {
                accept = StaticData.RUL ? "Да" : "Yes",
                cancel = StaticData.RUL ? "Нет" : "No",
                isAccept = true
            }
        };
    }
    
    public void EnterToInteractive(ObjectType type, int id, Action callback = null)
    {
        IBuildingInteractive interactiveController;
        if(Controllers.TryGetValue((int)type, out interactiveController))
        {
            enterParams.UIParams.main = interactiveController.WelcomeMessage;
            enterParams.UIParams.mainSprite = interactiveController.Icon;
            
            enterParams.OnAccept = () =>
            {
                if(callback != null)
                {
                    callback();
                }
                
                interactiveController.ActiveByID(id);
            };
            ControllerUserDialogMessage.I.SetUserDialogMessage(enterParams);
        }
    }
    
    public void RegistryController(ObjectType type, IBuildingInteractive cntrl)
    {
        int id = (int)type;
        // A second registration for the same type is ignored, and the first controller stays.
        if(!Controllers.ContainsKey(id))
        {
            Controllers.Add(id, cntrl);
        }
    }
    
    private void InitTranslations()
    {
    }
}
