// Entry point: awaits a single service call on a new ActionHelper.
await new maliat.ActionHelper().CallService();
