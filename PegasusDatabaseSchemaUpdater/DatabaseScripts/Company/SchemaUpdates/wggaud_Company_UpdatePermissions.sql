-- Permissions of table [wggaud]: the roles get no grants beyond their membership.
SELECT ''
