global using GotEventCommand = network.GotEventCommand;
global using SendCenterLabel = network.SendCenterLabel;
global using FireGameEvent = network.FireGameEvent;
