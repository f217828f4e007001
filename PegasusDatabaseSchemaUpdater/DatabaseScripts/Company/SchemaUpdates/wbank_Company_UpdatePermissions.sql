-- Permissions of table [wbank]: the roles get no grants beyond their membership.
SELECT ''
