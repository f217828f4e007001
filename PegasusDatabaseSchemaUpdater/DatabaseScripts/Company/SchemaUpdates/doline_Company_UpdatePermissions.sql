-- Permissions of table [doline]: the roles get no grants beyond their membership.
SELECT ''
