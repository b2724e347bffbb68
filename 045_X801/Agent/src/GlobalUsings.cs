// 048's KeyboardHook (built here by link, namespace XA03Agent) hands each key press to this agent.
global using Agent = X801Agent.Agent;
