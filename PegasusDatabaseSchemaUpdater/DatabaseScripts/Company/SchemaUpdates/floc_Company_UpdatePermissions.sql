-- Permissions of table [floc]: the roles get no grants beyond their membership.
SELECT ''
