-- Permissions of table [dmoview]: the roles get no grants beyond their membership.
SELECT ''
