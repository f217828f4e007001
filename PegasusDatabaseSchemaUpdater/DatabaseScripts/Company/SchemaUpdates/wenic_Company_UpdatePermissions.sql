-- Permissions of table [wenic]: the roles get no grants beyond their membership.
SELECT ''
