-- Permissions of table [addegrp]: the roles get no grants beyond their membership.
SELECT ''
